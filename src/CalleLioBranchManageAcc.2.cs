using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Data;
using System.Data.SqlClient;

namespace AlroVik
{
    /// <summary>
    /// 商户帐户类(提现帐户类)，用于新增、修改商户帐户(提现帐户)。
    /// 成员函数低复用性、低扩展性、低适应性（只能按此格式定义商户帐号或提现帐号）
    /// </summary>
    public class CalleLioBranchManageAcc : PluginInterface.FormPlugin
    {
        /// <summary>
        /// 商户帐户数据集 
        /// </summary>
        DataSet DsmAcc = new DataSet();
        /// <summary>
        /// 修改账号时，传入账号ID
        /// </summary>
        public int BranchId = -1;
        /// <summary>
        /// 增加账号时，传入商户号，如果传入商户号，则账号默认属于该商户
        /// </summary>
        public string branch_code = String.Empty;
        /// <summary>
        /// 显示在商户提现账号的字段（即商户账户类型）
        /// </summary>
        private string TABLENAME = "callelio_accounts";
        public DateTime systemdate;
        public CalleLioBranchManageAcc()
        {
            InitializeComponent();
            // 为Dialog Form添加加载事件（仅用于给窗口控件赋值使用）
            Load += CalleLioBranchManageAcc_Load;
            btnOK.Image = (System.Drawing.Image)PluginInterface._static.rm.GetObject("保存");
        }
        /// <summary>
        /// 页面加载事件<用于赋初始值>
        /// </summary>
        void CalleLioBranchManageAcc_Load(object sender, EventArgs e)
        {
            #region 查找原有的商户账户类型，并绑定数据源
            DBRes.Fill(DsmAcc, string.Format("SELECT id, type, accountname, accountno FROM {0}", this.TABLENAME), TABLENAME);
            lkAccount.Properties.DataSource = DsmAcc.Tables[TABLENAME];
            #endregion
            // 赋初始化值
            if (BranchId == -1)
                Text = "新增商户账户(提现账户)";
            else
            {
                Text = "编辑商户账户(提现账户)";
                DBRes.Fill(DsmAcc, "SELECT * FROM callelio_branchuseaccount WHERE id = " + BranchId.ToString(), "ds_m_account");
                DataRow row = DsmAcc.Tables["ds_m_account"].Rows[0];
                lkAccount.EditValue = row["callelio_accounts_id"];
                chkIsDefault.EditValue = row["isdefault"];
            }
            // edit
            if (!isEditable)
                btnOK.Enabled = false;
            // the loading completed
            this.isLoading = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 检查
            // * 商户账户类型
            string errMsg = string.Empty;
            if (NULL.Contains(lkAccount.EditValue))
                errMsg += "\r\n账户不能为空；";
            if (!NULL.Contains(lkAccount.EditValue) && (NULL.Contains(lkAccount.GetColumnValue("accountno")) || lkAccount.GetColumnValue("accountno").ToString() == string.Empty))
                errMsg += "\r\n选中的账户未编辑完成；";
            // * 如果是修改设置为默认账户，需要检查，在默认账户时提示一行SQL错误提示，因为在保存过程中，直接处理了提现账户设置
            if (errMsg != string.Empty)
                SetOrShowErrMsg(errMsg);
            else
            {
                if (this.chkIsDefault.Checked)
                {
                    if (this.branch_code != string.Empty)
                    {
                        DBRes.AddParam(new SqlParameter("@branch_code", AlroVik.NVarChar, 50)).Value = this.branch_code;
                        DBRes.AddParam(new SqlParameter("@lostdate", AlroVik.DateTime)).Value = DBNull.Value;
                    }
                    else
                    {
                        DBRes.AddParam(new SqlParameter("@branch_code", AlroVik.NVarChar, 50)).Value = DBNull.Value;
                        DBRes.AddParam(new SqlParameter("@lostdate", AlroVik.DateTime)).Value = this.systemdate;
                        
                    }
                    DBRes.AddParam(new SqlParameter("@userid", AlroVik.Int)).Value = UserID;
                    DBRes.AddParam(new SqlParameter("@type", AlroVik.NVarChar, 50)).Value = lkAccount.GetColumnValue("type");

                    DBRes.Fill(DsmAcc, @"SELECT * FROM callelio_branchuseaccount WHERE type = @type  AND lostdate = @lostdate AND userid = @userid AND branch_code = @branch_code", "ds_m_account");
                    if (DsmAcc.Tables["ds_m_account"].Rows.Count > 0)
                    {
                        SetOrShowErrMsg("相应的账户类型已经被选为默认账户，请重新选择");
                        return;//当设置为默认账户，但是这个账户已经被设置为他行的默认账户时则不进行处理
                    }
                }
                ShowLoading(BtnOK_Click, BtnOK_AfterClick, "正在保存数据...");
            }
        }
        /// <summary>
        /// 加载数据库的帐户
        /// * 如果存在就加载
        /// * 如果不存在就新建 
        /// </summary>
        void lkAccount_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                // 加载资料
                CalleLioAccounts frm = new CalleLioAccounts();
                frm.Conn = Conn;
                frm.isEditable = this.isEditable;
                frm.ShowDialog();

                // 重新查询商户账户类型，并绑定数据源
                if (frm.IsDBChanged)
                {
                    DBRes.Fill(DsmAcc, string.Format("SELECT id, type, accountname, accountno FROM {0}", TABLENAME), TABLENAME);
                    lkAccount.Properties.DataSource = DsmAcc.Tables[TABLENAME];
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// 当商户类型改变后，根据id设置相应的虚拟账户
        /// </summary>
        void lktype_EditValueChanged(object sender, EventArgs e)
        {
            // 只有，有值时，直接赋值（如果没有值，则编辑账户内容，通过打开相应的账户编辑账户页面）
            if (!NULL.Contains(lkAccount.EditValue))
                chkIsDefault.Checked = Convert.ToBoolean(lkAccount.GetColumnValue("isdefault"));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalleLioBranchManageAcc));
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.lkAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkIsDefault = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDefault.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 185);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(321, 49);
            this.panel3.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(222, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(97, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(119, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "保存";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lkAccount
            // 
            this.lkAccount.Location = new System.Drawing.Point(96, 39);
            this.lkAccount.Name = "lkType";
            this.lkAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lkAccount.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("type", 80, "账户类型编号"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("accountname", 100, "账户名称"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("accountno", 100, "账户号")});
            this.lkAccount.Properties.DisplayMember = "type";
            this.lkAccount.Properties.NullText = "";
            this.lkAccount.Properties.PopupWidth = 280;
            this.lkAccount.Properties.ValueMember = "id";
            this.lkAccount.Size = new System.Drawing.Size(158, 20);
            this.lkAccount.TabIndex = 1;
            this.lkAccount.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lkAccount_ButtonClick);
            this.lkAccount.EditValueChanged += new System.EventHandler(this.lktype_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(52, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(38, 13);
            this.labelControl2.TabIndex = 202;
            this.labelControl2.Text = "商户账户";
            // 
            // chkIsDefault
            // 
            this.chkIsDefault.Location = new System.Drawing.Point(96, 65);
            this.chkIsDefault.Name = "chkIsDefault";
            this.chkIsDefault.Properties.Caption = "设置为默认账户";
            this.chkIsDefault.Size = new System.Drawing.Size(121, 19);
            this.chkIsDefault.TabIndex = 203;
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(52, 90);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(244, 65);
            this.labelControl4.TabIndex = 204;
            this.labelControl4.Text = "    \r\n    1.如果没有设置默认账户，则商户默认账户就是汇融通账户。\r\n\r\n    2.设置为默认的账户将用于查询商户的账户余额和会员的提现。\r\n";
            // 
            // CalleLioBranchManageAcc
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(321, 234);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.chkIsDefault);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lkAccount);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalleLioBranchManageAcc";
            this.ShowIcon = false;
            this.Text = "编辑商户账户(提现账户)";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lkAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsDefault.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.LookUpEdit lkAccount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkIsDefault;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 在服务器上执行保存
        /// </summary>
        void BtnOK_Click()
        {
            // 命令
            SqlCommand cmd = new SqlCommand(string.Empty, Conn);
            if (BranchId == -1)
            {
                cmd.CommandText = "INSERT INTO callelio_branchuseaccount(branch_code,callelio_accounts_id,lostdate,userid,isdefault) VALUES(@branch_code,@callelio_accounts_id,@lostdate,@userid,@isdefault); SELECT SCOPE_IDENTITY();";
                if (branch_code != string.Empty)
                {
                    cmd.Parameters.Add("@branch_code", AlroVik.NVarChar, 50).Value = branch_code;
                }
                else
                {
                    cmd.Parameters.Add("@branch_code", AlroVik.NVarChar, 50).Value = DBNull.Value;
                }
                cmd.Parameters.Add("@callelio_accounts_id", AlroVik.Int).Value = lkAccount.EditValue;
                cmd.Parameters.Add("@lostdate", AlroVik.DateTime).Value = this.systemdate;
                cmd.Parameters.Add("@userid", AlroVik.Int).Value = UserID;
            }
            else
            {
                cmd.CommandText = "UPDATE callelio_branchuseaccount SET isdefault=@isdefault WHERE id=" + BranchId.ToString();
            }
            cmd.Parameters.Add("@isdefault", AlroVik.Bit).Value = chkIsDefault.Checked;
            try
            {
                if (BranchId == -1)
                {
                    BranchId = Convert.ToInt32(cmd.ExecuteScalar());
                }
                else
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                SetOrShowErrMsg("保存数据出错：" + ex.Message);
                return;
            }
            cmd.Parameters.Clear();
            cmd.Dispose();
        }
        /// <summary>
        /// 保存成功
        /// </summary>
        void BtnOK_AfterClick()
        {
            IsDBChanged = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
