namespace AlroVik
{
    partial class CalleLioBranchManage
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
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.bt_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Save = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.bbe_Code = new DevExpress.XtraEditors.TextEdit();
            this.textBox2 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.bet_Name = new DevExpress.XtraEditors.TextEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colname1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.re_default = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bbe_ccyname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bbe_Account = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCA_Merchant = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.bt_Del = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Edit = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Add = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lue_Merchant = new DevExpress.XtraEditors.LookUpEdit();
            this.bt_CheckAcc = new DevExpress.XtraEditors.SimpleButton();
            this.bt_CheckMerchant = new DevExpress.XtraEditors.SimpleButton();
            this.bet_NegativeBalance = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl_NegativeBalance = new DevExpress.XtraEditors.LabelControl();
            this.lue_Account = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.bet_Phone = new DevExpress.XtraEditors.TextEdit();
            this.bt_AddCurrAcc = new DevExpress.XtraEditors.SimpleButton();
            this.panel_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bbe_Code.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bet_Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.re_default)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lue_Merchant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bet_NegativeBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lue_Account.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bet_Phone.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Bottom.Controls.Add(this.bt_Cancel);
            this.panel_Bottom.Controls.Add(this.bt_Save);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 414);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(369, 49);
            this.panel_Bottom.TabIndex = 8;
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(270, 12);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(86, 23);
            this.bt_Cancel.TabIndex = 1;
            this.bt_Cancel.Text = "Болих";
            // 
            // bt_Save
            // 
            this.bt_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Save.Location = new System.Drawing.Point(145, 12);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(119, 23);
            this.bt_Save.TabIndex = 0;
            this.bt_Save.Text = "Хадгалах";
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(93, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(27, 13);
            this.labelControl2.TabIndex = 197;
            this.labelControl2.Text = "Код ID:";
            // 
            // bbe_Code
            // 
            this.bbe_Code.Location = new System.Drawing.Point(126, 12);
            this.bbe_Code.Name = "bbe_Code";
            this.bbe_Code.Properties.ReadOnly = true;
            this.bbe_Code.Size = new System.Drawing.Size(158, 20);
            this.bbe_Code.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(126, 165);
            this.textBox2.Name = "textBox2";
            this.textBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textBox2.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Код")});
            this.textBox2.Properties.DisplayMember = "name";
            this.textBox2.Properties.NullText = "";
            this.textBox2.Properties.ReadOnly = true;
            this.textBox2.Properties.ValueMember = "setting_id";
            this.textBox2.Size = new System.Drawing.Size(158, 20);
            this.textBox2.TabIndex = 5;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(24, 168);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(96, 13);
            this.labelControl9.TabIndex = 202;
            this.labelControl9.Text = "Хаяг мэдээлэл:";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(92, 190);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(28, 13);
            this.labelControl10.TabIndex = 189;
            this.labelControl10.Text = "Утас:";
            // 
            // bet_Name
            // 
            this.bet_Name.Location = new System.Drawing.Point(126, 187);
            this.bet_Name.Name = "bet_Name";
            this.bet_Name.Properties.ReadOnly = true;
            this.bet_Name.Size = new System.Drawing.Size(158, 20);
            this.bet_Name.TabIndex = 6;
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(18, 240);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.re_default});
            this.gridControl1.Size = new System.Drawing.Size(339, 142);
            this.gridControl1.TabIndex = 7;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.ColumnPanelRowHeight = 35;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colname1,
            this.bbe_ccyname,
            this.bbe_Account,
            this.colCA_Merchant});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colname1
            // 
            this.colname1.AppearanceHeader.Options.UseTextOptions = true;
            this.colname1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colname1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colname1.Caption = "Үндсэн";
            this.colname1.ColumnEdit = this.re_default;
            this.colname1.FieldName = "is_acc_pre";
            this.colname1.Name = "colname1";
            this.colname1.Visible = true;
            this.colname1.VisibleIndex = 0;
            this.colname1.Width = 60;
            // 
            // re_default
            // 
            this.re_default.AutoHeight = false;
            this.re_default.Name = "re_default";
            // 
            // bbe_ccyname
            // 
            this.bbe_ccyname.AppearanceHeader.Options.UseTextOptions = true;
            this.bbe_ccyname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bbe_ccyname.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbe_ccyname.Caption = "Код";
            this.bbe_ccyname.FieldName = "code";
            this.bbe_ccyname.Name = "bbe_ccyname";
            this.bbe_ccyname.Visible = true;
            this.bbe_ccyname.VisibleIndex = 1;
            this.bbe_ccyname.Width = 60;
            // 
            // bbe_Account
            // 
            this.bbe_Account.AppearanceHeader.Options.UseTextOptions = true;
            this.bbe_Account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bbe_Account.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbe_Account.Caption = "Данс";
            this.bbe_Account.FieldName = "acc_name";
            this.bbe_Account.Name = "bbe_Account";
            this.bbe_Account.Visible = true;
            this.bbe_Account.VisibleIndex = 2;
            // 
            // colCA_Merchant
            // 
            this.colCA_Merchant.AppearanceHeader.Options.UseTextOptions = true;
            this.colCA_Merchant.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCA_Merchant.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colCA_Merchant.Caption = "Банк";
            this.colCA_Merchant.FieldName = "bank_code";
            this.colCA_Merchant.Name = "colCA_Merchant";
            this.colCA_Merchant.Visible = true;
            this.colCA_Merchant.VisibleIndex = 3;
            this.colCA_Merchant.Width = 100;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(18, 221);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(180, 13);
            this.labelControl11.TabIndex = 216;
            this.labelControl11.Text = "Төгрөгийн ба Үндсэн төлбөрийн дансууд";
            // 
            // bt_Del
            // 
            this.bt_Del.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Del.Location = new System.Drawing.Point(74, 385);
            this.bt_Del.Name = "bt_Del";
            this.bt_Del.Size = new System.Drawing.Size(25, 23);
            this.bt_Del.TabIndex = 218;
            this.bt_Del.Text = "-";
            this.bt_Del.Click += new System.EventHandler(this.bt_Del_Click);
            // 
            // bt_Edit
            // 
            this.bt_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Edit.Location = new System.Drawing.Point(18, 385);
            this.bt_Edit.Name = "bt_Edit";
            this.bt_Edit.Size = new System.Drawing.Size(25, 23);
            this.bt_Edit.TabIndex = 217;
            this.bt_Edit.Text = "...";
            this.bt_Edit.Click += new System.EventHandler(this.bt_Edit_Click);
            // 
            // bt_Add
            // 
            this.bt_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Add.Location = new System.Drawing.Point(46, 385);
            this.bt_Add.Name = "bt_Add";
            this.bt_Add.Size = new System.Drawing.Size(25, 23);
            this.bt_Add.TabIndex = 219;
            this.bt_Add.Click += new System.EventHandler(this.bt_Add_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(61, 37);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 13);
            this.labelControl1.TabIndex = 221;
            this.labelControl1.Text = "Merchant ID:";
            // 
            // lue_Merchant
            // 
            this.lue_Merchant.Location = new System.Drawing.Point(126, 34);
            this.lue_Merchant.Name = "lue_Merchant";
            this.lue_Merchant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lue_Merchant.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Мерчант")});
            this.lue_Merchant.Properties.DisplayMember = "name";
            this.lue_Merchant.Properties.NullText = "";
            this.lue_Merchant.Properties.ValueMember = "code";
            this.lue_Merchant.Size = new System.Drawing.Size(158, 20);
            this.lue_Merchant.TabIndex = 1;
            // 
            // bt_CheckAcc
            // 
            this.bt_CheckAcc.Location = new System.Drawing.Point(286, 165);
            this.bt_CheckAcc.Name = "bt_CheckAcc";
            this.bt_CheckAcc.Size = new System.Drawing.Size(25, 20);
            this.bt_CheckAcc.TabIndex = 222;
            this.bt_CheckAcc.Text = "...";
            this.bt_CheckAcc.Click += new System.EventHandler(this.bt_CheckAcc_Click);
            // 
            // bt_CheckMerchant
            // 
            this.bt_CheckMerchant.Location = new System.Drawing.Point(286, 187);
            this.bt_CheckMerchant.Name = "bt_CheckMerchant";
            this.bt_CheckMerchant.Size = new System.Drawing.Size(25, 20);
            this.bt_CheckMerchant.TabIndex = 223;
            this.bt_CheckMerchant.Text = "...";
            this.bt_CheckMerchant.Click += new System.EventHandler(this.bt_CheckMerchant_Click);
            // 
            // bet_NegativeBalance
            // 
            this.bet_NegativeBalance.Location = new System.Drawing.Point(126, 101);
            this.bet_NegativeBalance.Name = "bet_NegativeBalance";
            this.bet_NegativeBalance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bet_NegativeBalance.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Сонголт")});
            this.bet_NegativeBalance.Properties.DisplayMember = "name";
            this.bet_NegativeBalance.Properties.NullText = "";
            this.bet_NegativeBalance.Properties.ValueMember = "value";
            this.bet_NegativeBalance.Size = new System.Drawing.Size(158, 20);
            this.bet_NegativeBalance.TabIndex = 3;
            // 
            // lbl_NegativeBalance
            // 
            this.lbl_NegativeBalance.Location = new System.Drawing.Point(29, 82);
            this.lbl_NegativeBalance.Name = "lbl_NegativeBalance";
            this.lbl_NegativeBalance.Size = new System.Drawing.Size(255, 13);
            this.lbl_NegativeBalance.TabIndex = 225;
            this.lbl_NegativeBalance.Text = "Сөрөг үлдэгдэл дээд:";
            // 
            // lue_Account
            // 
            this.lue_Account.Location = new System.Drawing.Point(126, 143);
            this.lue_Account.Name = "lue_Account";
            this.lue_Account.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lue_Account.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("account_name", "Данс")});
            this.lue_Account.Properties.DisplayMember = "account_name";
            this.lue_Account.Properties.NullText = "";
            this.lue_Account.Properties.ValueMember = "setting_id";
            this.lue_Account.Size = new System.Drawing.Size(158, 20);
            this.lue_Account.TabIndex = 4;
            this.lue_Account.Visible = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(29, 127);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(143, 13);
            this.labelControl4.TabIndex = 227;
            this.labelControl4.Text = "CalleLio хэрэглэгч:";
            this.labelControl4.Visible = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(95, 59);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(25, 13);
            this.labelControl6.TabIndex = 229;
            this.labelControl6.Text = "CalleLio харилцагч:";
            // 
            // bet_Phone
            // 
            this.bet_Phone.Location = new System.Drawing.Point(126, 56);
            this.bet_Phone.Name = "bet_Phone";
            this.bet_Phone.Size = new System.Drawing.Size(158, 20);
            this.bet_Phone.TabIndex = 2;
            // 
            // bt_AddCurrAcc
            // 
            this.bt_AddCurrAcc.Location = new System.Drawing.Point(204, 218);
            this.bt_AddCurrAcc.Name = "bt_AddCurrAcc";
            this.bt_AddCurrAcc.Size = new System.Drawing.Size(107, 20);
            this.bt_AddCurrAcc.TabIndex = 230;
            this.bt_AddCurrAcc.Text = "Үндсэн данс нэмэх";
            this.bt_AddCurrAcc.Click += new System.EventHandler(this.bt_AddCurrAcc_Click);
            // 
            // CalleLioBranchManage
            // 
            this.AcceptButton = this.bt_Save;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(369, 463);
            this.Controls.Add(this.bt_AddCurrAcc);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.bet_Phone);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lue_Account);
            this.Controls.Add(this.lbl_NegativeBalance);
            this.Controls.Add(this.bet_NegativeBalance);
            this.Controls.Add(this.bt_CheckMerchant);
            this.Controls.Add(this.bt_CheckAcc);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lue_Merchant);
            this.Controls.Add(this.bt_Add);
            this.Controls.Add(this.bt_Del);
            this.Controls.Add(this.bt_Edit);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.bet_Name);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.bbe_Code);
            this.Controls.Add(this.panel_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalleLioBranchManage";
            this.ShowIcon = false;
            this.Text = "Мерчант салбар ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CalleLioBranchManage_FormClosed);
            this.Load += new System.EventHandler(this.CalleLioBranchManage_Load);
            this.panel_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bbe_Code.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bet_Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.re_default)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lue_Merchant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bet_NegativeBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lue_Account.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bet_Phone.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel_Bottom;
        private DevExpress.XtraEditors.SimpleButton bt_Cancel;
        private DevExpress.XtraEditors.SimpleButton bt_Save;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit bbe_Code;
        private DevExpress.XtraEditors.LookUpEdit textBox2;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit bet_Name;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn bbe_ccyname;
        private DevExpress.XtraGrid.Columns.GridColumn bbe_Account;
        private DevExpress.XtraGrid.Columns.GridColumn colCA_Merchant;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SimpleButton bt_Del;
        private DevExpress.XtraEditors.SimpleButton bt_Edit;
        private DevExpress.XtraGrid.Columns.GridColumn colname1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit re_default;
        private DevExpress.XtraEditors.SimpleButton bt_Add;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit lue_Merchant;
        private DevExpress.XtraEditors.SimpleButton bt_CheckAcc;
        private DevExpress.XtraEditors.SimpleButton bt_CheckMerchant;
        private DevExpress.XtraEditors.LookUpEdit bet_NegativeBalance;
        private DevExpress.XtraEditors.LabelControl lbl_NegativeBalance;
        private DevExpress.XtraEditors.LookUpEdit lue_Account;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit bet_Phone;
        private DevExpress.XtraEditors.SimpleButton bt_AddCurrAcc;
    }
}
