#pragma warning disable 1591

namespace AlroVik
{
    partial class CalleLioActivateForSuulgats
    {
        private System.ComponentModel.IContainer components = null;

        #region  ---------- Windows Form Designer generated code ----------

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
        
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnParam = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lukBranchCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lukWarehouseName = new DevExpress.XtraEditors.LookUpEdit();
            this.lukUsers = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtPINCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lukWarehouses = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lukBranchCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lukWarehouseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lukUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPINCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lukWarehouses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnParam);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 311);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(321, 49);
            this.panel1.TabIndex = 4;
            // 
            // btnParam
            // 
            this.btnParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnParam.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnParam.Location = new System.Drawing.Point(222, 12);
            this.btnParam.Name = "btnParam";
            this.btnParam.Size = new System.Drawing.Size(86, 23);
            this.btnParam.TabIndex = 1;
            this.btnParam.Text = "Болих";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(97, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(119, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Идэвхжүүлэх";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(51, 100);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 13);
            this.labelControl1.TabIndex = 202;
            this.labelControl1.Text = "Агуулах :";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(51, 123);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(143, 13);
            this.labelControl6.TabIndex = 229;
            this.labelControl6.Text = "In-Relation дэлгүүрийн код :";
            this.labelControl6.Visible = false;
            // 
            // lukBranchCode
            // 
            this.lukBranchCode.Location = new System.Drawing.Point(109, 142);
            this.lukBranchCode.Name = "lukBranchCode";
            this.lukBranchCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lukBranchCode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("guid_a", "guid_a")});
            this.lukBranchCode.Properties.DisplayMember = "guid_a";
            this.lukBranchCode.Properties.NullText = "";
            this.lukBranchCode.Properties.ValueMember = "id";
            this.lukBranchCode.Size = new System.Drawing.Size(158, 20);
            this.lukBranchCode.TabIndex = 3;
            this.lukBranchCode.Visible = false;
            // 
            // lukWarehouseName
            // 
            this.lukWarehouseName.Location = new System.Drawing.Point(109, 97);
            this.lukWarehouseName.Name = "lukWarehouseName";
            this.lukWarehouseName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lukWarehouseName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("code", 70, "Код"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name_of_warehouse", 100, "Нэр")});
            this.lukWarehouseName.Properties.DisplayMember = "name_of_warehouse";
            this.lukWarehouseName.Properties.NullText = "";
            this.lukWarehouseName.Properties.ValueMember = "id";
            this.lukWarehouseName.Size = new System.Drawing.Size(158, 20);
            this.lukWarehouseName.TabIndex = 2;
            // 
            // lukUsers
            // 
            this.lukUsers.Location = new System.Drawing.Point(109, 187);
            this.lukUsers.Name = "lukUsers";
            this.lukUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lukUsers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Нэр")});
            this.lukUsers.Properties.DisplayMember = "name";
            this.lukUsers.Properties.NullText = "";
            this.lukUsers.Properties.ValueMember = "id";
            this.lukUsers.Size = new System.Drawing.Size(158, 20);
            this.lukUsers.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(51, 168);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(128, 13);
            this.labelControl4.TabIndex = 232;
            this.labelControl4.Text = "Хэрэглэгчийн нэр оруулна :";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(51, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(216, 26);
            this.labelControl3.TabIndex = 233;
            this.labelControl3.Text = "Энэхүү агуулахыг AlreRen системд түр идэвхжүүлж байна.";
            // 
            // txtPINCode
            // 
            this.txtPINCode.Location = new System.Drawing.Point(109, 235);
            this.txtPINCode.Name = "txtPINCode";
            this.txtPINCode.Properties.PasswordChar = '*';
            this.txtPINCode.Size = new System.Drawing.Size(158, 20);
            this.txtPINCode.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(51, 216);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(164, 13);
            this.labelControl5.TabIndex = 235;
            this.labelControl5.Text = "PINCode (6-тэй ижил оруулна) :";
            // 
            // lukWarehouses
            // 
            this.lukWarehouses.Location = new System.Drawing.Point(109, 71);
            this.lukWarehouses.Name = "lukWarehouses";
            this.lukWarehouses.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lukWarehouses.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name_of_warehouse", "Нэр")});
            this.lukWarehouses.Properties.DisplayMember = "name_of_warehouse";
            this.lukWarehouses.Properties.NullText = "";
            this.lukWarehouses.Properties.ValueMember = "id";
            this.lukWarehouses.Size = new System.Drawing.Size(158, 20);
            this.lukWarehouses.TabIndex = 236;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(51, 52);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(145, 13);
            this.labelControl2.TabIndex = 237;
            this.labelControl2.Text = "Агуулахын нэр сонгоно уу :";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(51, 261);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(133, 13);
            this.labelControl7.TabIndex = 238;
            this.labelControl7.Text = "IP хаяг (Агаар, Дотоод):";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(51, 280);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(216, 20);
            this.txtAddress.TabIndex = 239;
            // 
            // CalleLioActivateForSuulgats
            // 
            this.AcceptButton = this.btnSave;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnParam;
            this.ClientSize = new System.Drawing.Size(321, 360);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.lukWarehouses);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtPINCode);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lukUsers);
            this.Controls.Add(this.lukWarehouseName);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.lukBranchCode);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalleLioForAgaLogUser";
            this.ShowIcon = false;
            this.Text = "Агуулах сонгох";
            this.Load += new System.EventHandler(this.CalleLioForAgaLogUser_Load);
            this.Shown += new System.EventHandler(this.CalleLioForAgaLogUser_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lukBranchCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lukWarehouseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lukUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPINCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lukWarehouses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnParam;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LookUpEdit lukBranchCode;
        private DevExpress.XtraEditors.LookUpEdit lukWarehouseName;
        private DevExpress.XtraEditors.LookUpEdit lukUsers;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtPINCode;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit lukWarehouses;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Data.DataSet dsParam = new System.Data.DataSet();
        private string strWarehousesOF = TextCatalog.Get(975674120);
        private string strWarehouse = TextCatalog.Get(975674149);
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtAddress;

    }
}
