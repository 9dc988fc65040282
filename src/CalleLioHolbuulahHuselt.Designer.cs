namespace AlroVik
{
    partial class CalleLioHolbuulahHuselt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblErrOrgNoChange = new DevExpress.XtraEditors.LabelControl();
            this.btnOrganizationDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sleEdt_PaymentType = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl1 = new DevExpress.XtraEditors.LabelControl();
            this.sleEdt_Cure = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl2 = new DevExpress.XtraEditors.LabelControl();
            this.lbl8 = new DevExpress.XtraEditors.LabelControl();
            this.txt5 = new DevExpress.XtraEditors.TextEdit();
            this.txt2 = new DevExpress.XtraEditors.TextEdit();
            this.lbl9 = new DevExpress.XtraEditors.LabelControl();
            this.lbl10 = new DevExpress.XtraEditors.LabelControl();
            this.lbl11 = new DevExpress.XtraEditors.LabelControl();
            this.txt3 = new DevExpress.XtraEditors.TextEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txt1 = new DevExpress.XtraEditors.LabelControl();
            this.txt4 = new DevExpress.XtraEditors.TextEdit();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.lbl3 = new DevExpress.XtraEditors.LabelControl();
            this.luePendingStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtStateRegister = new DevExpress.XtraEditors.TextEdit();
            this.txtMobilePhone = new DevExpress.XtraEditors.TextEdit();
            this.lbl13 = new DevExpress.XtraEditors.LabelControl();
            this.luPaymentOrg = new DevExpress.XtraEditors.LookUpEdit();
            this.txtMobilePhone1 = new DevExpress.XtraEditors.TextEdit();
            this.lbl14 = new DevExpress.XtraEditors.LabelControl();
            this.LUPayment = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtEMail = new DevExpress.XtraEditors.TextEdit();
            this.txtMobilePhone2 = new DevExpress.XtraEditors.TextEdit();
            this.txtOtherInformation = new DevExpress.XtraEditors.TextEdit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sleEdt_PaymentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sleEdt_Cure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePendingStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateRegister.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobilePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPaymentOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobilePhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LUPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobilePhone2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtherInformation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBottom.Controls.Add(this.lblErrOrgNoChange);
            this.pnlBottom.Controls.Add(this.btnOrganizationDel);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 406);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(556, 49);
            this.pnlBottom.TabIndex = 17;
            // 
            // lblErrOrgNoChange
            // 
            this.lblErrOrgNoChange.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.lblErrOrgNoChange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblErrOrgNoChange.Location = new System.Drawing.Point(11, 17);
            this.lblErrOrgNoChange.Name = "lblErrOrgNoChange";
            this.lblErrOrgNoChange.Size = new System.Drawing.Size(192, 13);
            this.lblErrOrgNoChange.TabIndex = 201;
            this.lblErrOrgNoChange.Text = "Дансны хэсэг өөрчлөгдсөн байна";
            this.lblErrOrgNoChange.Visible = false;
            // 
            // btnOrganizationDel
            // 
            this.btnOrganizationDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrganizationDel.Enabled = false;
            this.btnOrganizationDel.Location = new System.Drawing.Point(349, 12);
            this.btnOrganizationDel.Name = "btnOrganizationDel";
            this.btnOrganizationDel.Size = new System.Drawing.Size(102, 23);
            this.btnOrganizationDel.TabIndex = 2;
            this.btnOrganizationDel.Text = "Маягт устгах";
            this.btnOrganizationDel.Click += new System.EventHandler(this.btnOrganizationDel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(457, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Болих";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(209, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(134, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Хүсэлт хадгалах";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // sleEdt_BankNumber
            // 
            this.sleEdt_PaymentType.Location = new System.Drawing.Point(359, 103);
            this.sleEdt_PaymentType.Name = "sleEdt_BankNumber";
            this.sleEdt_PaymentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sleEdt_PaymentType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ARG02", "ВАЛЮТ")});
            this.sleEdt_PaymentType.Properties.DisplayMember = "ARG02";
            this.sleEdt_PaymentType.Properties.NullText = "";
            this.sleEdt_PaymentType.Properties.ValueMember = "ARG01";
            this.sleEdt_PaymentType.Size = new System.Drawing.Size(158, 20);
            this.sleEdt_PaymentType.TabIndex = 6;
            // 
            // lbl1
            // 
            this.lbl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.lbl1.Location = new System.Drawing.Point(283, 106);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(70, 13);
            this.lbl1.TabIndex = 200;
            this.lbl1.Text = "Төлбөрийн төрөл";
            // 
            // lookUpEdit_provinceCity
            // 
            this.sleEdt_Cure.Location = new System.Drawing.Point(359, 81);
            this.sleEdt_Cure.Name = "lookUpEdit_provinceCity";
            this.sleEdt_Cure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sleEdt_Cure.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ARG02", "ВАЛЮТ")});
            this.sleEdt_Cure.Properties.DisplayMember = "ARG02";
            this.sleEdt_Cure.Properties.NullText = "";
            this.sleEdt_Cure.Properties.ValueMember = "ARG01";
            this.sleEdt_Cure.Size = new System.Drawing.Size(158, 20);
            this.sleEdt_Cure.TabIndex = 5;
            this.sleEdt_Cure.EditValueChanged += new System.EventHandler(this.sleEdt_Cure_EditValueChanged);
            // 
            // lbl2
            // 
            this.lbl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.lbl2.Location = new System.Drawing.Point(288, 84);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(65, 13);
            this.lbl2.TabIndex = 199;
            this.lbl2.Text = "Бүс / Аймаг";
            // 
            // lbl8
            // 
            this.lbl8.Location = new System.Drawing.Point(316, 40);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(37, 13);
            this.lbl8.TabIndex = 198;
            this.lbl8.Text = "Утас (2)";
            // 
            // txt5
            // 
            this.txt5.Location = new System.Drawing.Point(359, 37);
            this.txt5.Name = "txt5";
            this.txt5.Size = new System.Drawing.Size(158, 20);
            this.txt5.TabIndex = 3;
            // 
            // txt2
            // 
            this.txt2.Location = new System.Drawing.Point(99, 59);
            this.txt2.Name = "txt2";
            this.txt2.Size = new System.Drawing.Size(158, 20);
            this.txt2.TabIndex = 1;
            // 
            // lbl9
            // 
            this.lbl9.Location = new System.Drawing.Point(62, 62);
            this.lbl9.Name = "lbl9";
            this.lbl9.Size = new System.Drawing.Size(31, 13);
            this.lbl9.TabIndex = 189;
            this.lbl9.Text = "Глн код";
            // 
            // lbl10
            // 
            this.lbl10.Location = new System.Drawing.Point(99, 106);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(101, 13);
            this.lbl10.TabIndex = 192;
            this.lbl10.Text = "Банкны данс Төгрөг";
            // 
            // lbl11
            // 
            this.lbl11.Location = new System.Drawing.Point(24, 40);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new System.Drawing.Size(69, 13);
            this.lbl11.TabIndex = 197;
            this.lbl11.Text = "Төлбөр төлөгч";
            // 
            // txt3
            // 
            this.txt3.Location = new System.Drawing.Point(99, 37);
            this.txt3.Name = "txt3";
            this.txt3.Properties.ReadOnly = true;
            this.txt3.Size = new System.Drawing.Size(158, 20);
            this.txt3.TabIndex = 0;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(99, 81);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(158, 20);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(7, 84);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(86, 13);
            this.lblDescription.TabIndex = 203;
            this.lblDescription.Text = "Байгууллагын тайлбар";
            this.lblDescription.Visible = false;
            // 
            // txt1
            // 
            this.txt1.Location = new System.Drawing.Point(310, 62);
            this.txt1.Name = "txt1";
            this.txt1.Size = new System.Drawing.Size(43, 13);
            this.txt1.TabIndex = 206;
            this.txt1.Text = "Холбоо бари";
            // 
            // label_Orgnetlaed
            // 
            this.txt4.Location = new System.Drawing.Point(359, 59);
            this.txt4.Name = "label_Orgnetlaed";
            this.txt4.Size = new System.Drawing.Size(158, 20);
            this.txt4.TabIndex = 4;
            // 
            // lbl12
            // 
            this.memoEdit2.Location = new System.Drawing.Point(99, 125);
            this.memoEdit2.Name = "lbl12";
            this.memoEdit2.Size = new System.Drawing.Size(418, 45);
            this.memoEdit2.TabIndex = 7;
            // 
            // lbl3
            // 
            this.lbl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lbl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl3.Location = new System.Drawing.Point(24, 12);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(493, 13);
            this.lbl3.TabIndex = 207;
            this.lbl3.Text = "Системд бүртгэгдсэн байгуллагын мэдээлэлтэй адил бол гэрээ байгуулснаар тооцоо хий" +
    "гдэн шилжүүлэх боломжтой перначуд";
            // 
            // lookUpEdit5
            // 
            this.luePendingStatus.Location = new System.Drawing.Point(99, 210);
            this.luePendingStatus.Name = "lookUpEdit5";
            this.luePendingStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luePendingStatus.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ARG02", "ХАРИЛЦАГЧИЙН ТӨРӨЛ")});
            this.luePendingStatus.Properties.DisplayMember = "ARG02";
            this.luePendingStatus.Properties.NullText = "";
            this.luePendingStatus.Properties.NullValuePrompt = "ХАРИЛЦАГЧИЙН ТӨРӨЛ";
            this.luePendingStatus.Properties.NullValuePromptShowForEmptyValue = true;
            this.luePendingStatus.Properties.ShowNullValuePromptWhenFocused = true;
            this.luePendingStatus.Properties.ValueMember = "ARG01";
            this.luePendingStatus.Size = new System.Drawing.Size(138, 20);
            this.luePendingStatus.TabIndex = 8;
            // 
            // lbl4
            // 
            this.lbl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.lbl4.Location = new System.Drawing.Point(24, 191);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(290, 13);
            this.lbl4.TabIndex = 210;
            this.lbl4.Text = "хуулийн этгээдийн хүсэлтээр (цалингаас суутгагддаг хүн)";
            // 
            // textEdit4
            // 
            this.txtStateRegister.Location = new System.Drawing.Point(243, 210);
            this.txtStateRegister.Name = "textEdit4";
            this.txtStateRegister.Properties.Mask.EditMask = "[А-ЯЁӨҮа-яёөү0-9]+";
            this.txtStateRegister.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStateRegister.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStateRegister.Properties.NullValuePrompt = "ГЭР-НЫ ҮСЭГ";
            this.txtStateRegister.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtStateRegister.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtStateRegister.Size = new System.Drawing.Size(134, 20);
            this.txtStateRegister.TabIndex = 9;
            // 
            // textEdit5
            // 
            this.txtMobilePhone.Location = new System.Drawing.Point(243, 255);
            this.txtMobilePhone.Name = "textEdit5";
            this.txtMobilePhone.Properties.Mask.EditMask = "00000";
            this.txtMobilePhone.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtMobilePhone.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtMobilePhone.Properties.NullValuePrompt = "ГЭР-НЫ ҮСЭГ";
            this.txtMobilePhone.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtMobilePhone.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtMobilePhone.Size = new System.Drawing.Size(134, 20);
            this.txtMobilePhone.TabIndex = 12;
            // 
            // lbl13
            // 
            this.lbl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.lbl13.Location = new System.Drawing.Point(24, 236);
            this.lbl13.Name = "lbl13";
            this.lbl13.Size = new System.Drawing.Size(208, 13);
            this.lbl13.TabIndex = 215;
            this.lbl13.Text = "Хувь хүний хуулийн дугаар / Паспорт";
            // 
            // lookUpEdit6
            // 
            this.luPaymentOrg.Location = new System.Drawing.Point(99, 255);
            this.luPaymentOrg.Name = "lookUpEdit6";
            this.luPaymentOrg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.luPaymentOrg.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ARG02", "ХАРИЛЦАГЧИЙН ТӨРӨЛ")});
            this.luPaymentOrg.Properties.DisplayMember = "ARG02";
            this.luPaymentOrg.Properties.NullText = "";
            this.luPaymentOrg.Properties.NullValuePrompt = "ХАРИЛЦАГЧИЙН ТӨРӨЛ";
            this.luPaymentOrg.Properties.NullValuePromptShowForEmptyValue = true;
            this.luPaymentOrg.Properties.ShowNullValuePromptWhenFocused = true;
            this.luPaymentOrg.Properties.ValueMember = "ARG01";
            this.luPaymentOrg.Size = new System.Drawing.Size(138, 20);
            this.luPaymentOrg.TabIndex = 11;
            this.luPaymentOrg.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.luPaymentOrg_ButtonClick);
            // 
            // textEdit6
            // 
            this.txtMobilePhone1.Location = new System.Drawing.Point(243, 300);
            this.txtMobilePhone1.Name = "textEdit6";
            this.txtMobilePhone1.Properties.Mask.EditMask = "00000";
            this.txtMobilePhone1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtMobilePhone1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtMobilePhone1.Properties.NullValuePrompt = "ГЭР-НЫ ҮСЭГ";
            this.txtMobilePhone1.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtMobilePhone1.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtMobilePhone1.Size = new System.Drawing.Size(134, 20);
            this.txtMobilePhone1.TabIndex = 15;
            // 
            // lbl14
            // 
            this.lbl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.lbl14.Location = new System.Drawing.Point(24, 281);
            this.lbl14.Name = "lbl14";
            this.lbl14.Size = new System.Drawing.Size(214, 13);
            this.lbl14.TabIndex = 219;
            this.lbl14.Text = "Хувь хүний хуулийн дугаар / Паспорт";
            // 
            // lookUpEdit7
            // 
            this.LUPayment.Location = new System.Drawing.Point(99, 300);
            this.LUPayment.Name = "lookUpEdit7";
            this.LUPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.LUPayment.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ARG02", "ХАРИЛЦАГЧИЙН ТӨРӨЛ")});
            this.LUPayment.Properties.DisplayMember = "ARG02";
            this.LUPayment.Properties.NullText = "";
            this.LUPayment.Properties.NullValuePrompt = "ХАРИЛЦАГЧИЙН ТӨРӨЛ";
            this.LUPayment.Properties.NullValuePromptShowForEmptyValue = true;
            this.LUPayment.Properties.ShowNullValuePromptWhenFocused = true;
            this.LUPayment.Properties.ValueMember = "ARG01";
            this.LUPayment.Size = new System.Drawing.Size(138, 20);
            this.LUPayment.TabIndex = 14;
            this.LUPayment.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LUPayment_ButtonClick);
            // 
            // lbl15
            // 
            this.lbl15.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lbl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl15.Location = new System.Drawing.Point(24, 338);
            this.lbl15.Name = "lbl15";
            this.lbl15.Size = new System.Drawing.Size(493, 52);
            this.lbl15.TabIndex = 221;
            this.lbl15.Text = "Системд бүртгэгдсэн байгуллагын хувь хүний мэдээлэлтэй адил бол гэрээ байгуулснаар" +
    " тооцоо хийгдэн шилжүүлэх боломжтой перначуд https://channel.example/user1 paysite" +
    ".example";
            // 
            // txtEMail
            // 
            this.txtEMail.Location = new System.Drawing.Point(383, 210);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.Properties.NullValuePrompt = "ХУВИЙН МЭДЭЭЛЭЛ";
            this.txtEMail.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtEMail.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtEMail.Size = new System.Drawing.Size(134, 20);
            this.txtEMail.TabIndex = 10;
            // 
            // lookUpEdit8
            // 
            this.txtMobilePhone2.Location = new System.Drawing.Point(383, 255);
            this.txtMobilePhone2.Name = "lookUpEdit8";
            this.txtMobilePhone2.Properties.NullValuePrompt = "ХУВИЙН МЭДЭЭЛЭЛ";
            this.txtMobilePhone2.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtMobilePhone2.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtMobilePhone2.Size = new System.Drawing.Size(134, 20);
            this.txtMobilePhone2.TabIndex = 13;
            // 
            // textEdit7
            // 
            this.txtOtherInformation.Location = new System.Drawing.Point(383, 300);
            this.txtOtherInformation.Name = "textEdit7";
            this.txtOtherInformation.Properties.NullValuePrompt = "ХУВИЙН МЭДЭЭЛЭЛ";
            this.txtOtherInformation.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtOtherInformation.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtOtherInformation.Size = new System.Drawing.Size(134, 20);
            this.txtOtherInformation.TabIndex = 16;
            // 
            // CalleLioHolbuulahHuselt
            // 
            this.AcceptButton = this.btnSave;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(556, 455);
            this.Controls.Add(this.txtOtherInformation);
            this.Controls.Add(this.txtMobilePhone2);
            this.Controls.Add(this.txtEMail);
            this.Controls.Add(this.lbl15);
            this.Controls.Add(this.txtMobilePhone1);
            this.Controls.Add(this.lbl14);
            this.Controls.Add(this.LUPayment);
            this.Controls.Add(this.txtMobilePhone);
            this.Controls.Add(this.lbl13);
            this.Controls.Add(this.luPaymentOrg);
            this.Controls.Add(this.txtStateRegister);
            this.Controls.Add(this.lbl4);
            this.Controls.Add(this.luePendingStatus);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.memoEdit2);
            this.Controls.Add(this.txt1);
            this.Controls.Add(this.txt4);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.sleEdt_PaymentType);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.sleEdt_Cure);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.lbl8);
            this.Controls.Add(this.txt5);
            this.Controls.Add(this.txt2);
            this.Controls.Add(this.lbl9);
            this.Controls.Add(this.lbl10);
            this.Controls.Add(this.lbl11);
            this.Controls.Add(this.txt3);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CalleLioHolbuulahHuselt";
            this.ShowIcon = false;
            this.Text = "Процессингний төлбөр төлөгчийн мэдээлэл хүсэлтийн маягт оруулах";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CalleLioHolbuulahHuselt_FormClosed);
            this.Load += new System.EventHandler(this.CalleLioHolbuulahHuselt_Load);
            this.Shown += new System.EventHandler(this.CalleLioHolbuulahHuselt_Shown);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sleEdt_PaymentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sleEdt_Cure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePendingStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateRegister.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobilePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPaymentOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobilePhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LUPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobilePhone2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtherInformation.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnOrganizationDel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl lblErrOrgNoChange;
        private DevExpress.XtraEditors.LookUpEdit sleEdt_PaymentType;
        private DevExpress.XtraEditors.LabelControl lbl1;
        private DevExpress.XtraEditors.LookUpEdit sleEdt_Cure;
        private DevExpress.XtraEditors.LabelControl lbl2;
        private DevExpress.XtraEditors.LabelControl lbl8;
        private DevExpress.XtraEditors.TextEdit txt5;
        private DevExpress.XtraEditors.TextEdit txt2;
        private DevExpress.XtraEditors.LabelControl lbl9;
        private DevExpress.XtraEditors.LabelControl lbl10;
        private DevExpress.XtraEditors.LabelControl lbl11;
        private DevExpress.XtraEditors.TextEdit txt3;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.LabelControl txt1;
        private DevExpress.XtraEditors.TextEdit txt4;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraEditors.LabelControl lbl3;
        private DevExpress.XtraEditors.LookUpEdit luePendingStatus;
        private DevExpress.XtraEditors.LabelControl lbl4;
        private DevExpress.XtraEditors.TextEdit txtStateRegister;
        private DevExpress.XtraEditors.TextEdit txtMobilePhone;
        private DevExpress.XtraEditors.TextEdit txtMobilePhone1;
        private DevExpress.XtraEditors.LabelControl lbl13;
        private DevExpress.XtraEditors.LookUpEdit luPaymentOrg;
        private DevExpress.XtraEditors.TextEdit txtMobilePhone2;
        private DevExpress.XtraEditors.LabelControl lbl14;
        private DevExpress.XtraEditors.LookUpEdit LUPayment;
        private DevExpress.XtraEditors.TextEdit txtEMail;
        private DevExpress.XtraEditors.LabelControl lbl15;
        private DevExpress.XtraEditors.TextEdit txtOtherInformation;
    }
}
