/*
 * Shows a dialog that links an account from callelio_accounts to the current user and branch by
 * writing a row to callelio_branchuseaccount. When BranchId is -1 a new link row is inserted;
 * otherwise only that row's isdefault flag is edited. On load the lookup is bound to the account
 * list, and in edit mode the existing link is shown. The OK handler validates the input and, when
 * default is ticked, looks for a clashing link row before handing BtnOK_Click and BtnOK_AfterClick
 * to ShowLoading. DsmAcc is shared by all of these steps, and both the load and the default check
 * fill its "ds_m_account" table.
 */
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
    public partial class CalleLioBranchManageAcc : PluginInterface.FormPlugin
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
        /// 显示在商户提现账号的字段（即商户账户类型）
        /// </summary>
        private string TABLENAME = "callelio_accounts";
        /// <summary>
        /// 页面加载事件<用于赋初始值>
        /// </summary>
        void CalleLioBranchManageAcc_Load(object sender, EventArgs e)
        {
            #region 查找原有的商户账户类型，并绑定数据源
            // btnOK_Click later reads type and accountno through GetColumnValue, and
            // lktype_EditValueChanged reads isdefault, so these columns must stay in this SELECT.
            DBRes.Fill(DsmAcc, string.Format("SELECT id, type, accountname, accountno, isdefault FROM {0}", this.TABLENAME), TABLENAME);
            lkAccount.Properties.DataSource = DsmAcc.Tables[TABLENAME];
            #endregion
            // 赋初始化值
            if (BranchId == -1)
                Text = "新增商户账户(提现账户)";
            else
            {
                Text = "编辑商户账户(提现账户)";
                // Edit mode reads the link row by id. Rows[0] throws if no row has that id.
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
            // Validation collects every message in errMsg, so all problems are shown together.
            if (NULL.Contains(lkAccount.EditValue))
                errMsg += "\r\n账户不能为空；";
            // This check runs only when an account is chosen. A chosen account whose accountno is
            // missing or empty counts as unfinished.
            if (!NULL.Contains(lkAccount.EditValue) && (NULL.Contains(lkAccount.GetColumnValue("accountno")) || lkAccount.GetColumnValue("accountno").ToString() == string.Empty))
                errMsg += "\r\n选中的账户未编辑完成；";
            // * 如果是修改设置为默认账户，需要检查，在默认账户时提示一行SQL错误提示，因为在保存过程中，直接处理了提现账户设置
            if (errMsg != string.Empty)
                SetOrShowErrMsg(errMsg);
            else
            {
                // The clash check runs only when default is ticked. Any row with the same account
                // type, user, branch_code and lostdate blocks the save.
                if (this.chkIsDefault.Checked)
                {
                    // For example, branch_code "B1" gives @branch_code "B1" and a NULL @lostdate.
                    // An empty branch_code gives a NULL branch and @lostdate = systemdate.
                    if (this.branch_code != string.Empty)
                    {
                        DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = this.branch_code;
                        DBRes.AddParam(new SqlParameter("@lostdate", SqlDbType.DateTime)).Value = DBNull.Value;
                    }
                    else
                    {
                        DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = DBNull.Value;
                        DBRes.AddParam(new SqlParameter("@lostdate", SqlDbType.DateTime)).Value = this.systemdate;
                        
                    }
                    DBRes.AddParam(new SqlParameter("@userid", SqlDbType.Int)).Value = UserID;
                    DBRes.AddParam(new SqlParameter("@type", SqlDbType.NVarChar, 50)).Value = lkAccount.GetColumnValue("type");

                    // The "OR (@x IS NULL AND x IS NULL)" parts let NULL parameters match NULL
                    // columns, because "= NULL" never matches in SQL.
                    DBRes.Fill(DsmAcc, @"SELECT * FROM callelio_branchuseaccount WHERE type = @type  AND (lostdate = @lostdate OR (@lostdate IS NULL AND lostdate IS NULL)) AND userid = @userid AND (branch_code = @branch_code OR (@branch_code IS NULL AND branch_code IS NULL))", "ds_m_account");
                    if (DsmAcc.Tables["ds_m_account"].Rows.Count > 0)
                    {
                        SetOrShowErrMsg("相应的账户类型已经被选为默认账户，请重新选择");
                        return;//当设置为默认账户，但是这个账户已经被设置为他行的默认账户时则不进行处理
                    }
                }
                // The save runs through ShowLoading, which is given the save method, the success
                // method and a status text.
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
            // Only the ellipsis button opens the account editor. Other buttons do nothing here.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                // 加载资料
                CalleLioAccounts frm = new CalleLioAccounts();
                // The editor reuses this form's connection and editable flag.
                frm.Conn = Conn;
                frm.isEditable = this.isEditable;
                frm.ShowDialog();

                // 重新查询商户账户类型，并绑定数据源
                if (frm.IsDBChanged)
                {
                    DBRes.Fill(DsmAcc, string.Format("SELECT id, type, accountname, accountno, isdefault FROM {0}", TABLENAME), TABLENAME);
                    lkAccount.Properties.DataSource = DsmAcc.Tables[TABLENAME];
                }
                // The editor is disposed only after its IsDBChanged flag has been read.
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

        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.LookUpEdit lkAccount;
        private DevExpress.XtraEditors.CheckEdit chkIsDefault;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        /// <summary>
        /// 在服务器上执行保存
        /// </summary>
        void BtnOK_Click()
        {
            // 命令
            SqlCommand cmd = new SqlCommand(string.Empty, Conn);
            // BranchId -1 selects INSERT. SCOPE_IDENTITY returns the new id, which is stored back
            // in BranchId, so a later save on this form becomes an UPDATE.
            if (BranchId == -1)
            {
                cmd.CommandText = "INSERT INTO callelio_branchuseaccount(branch_code,callelio_accounts_id,lostdate,userid,isdefault) VALUES(@branch_code,@callelio_accounts_id,@lostdate,@userid,@isdefault); SELECT SCOPE_IDENTITY();";
                if (branch_code != string.Empty)
                {
                    cmd.Parameters.Add("@branch_code", SqlDbType.NVarChar, 50).Value = branch_code;
                }
                else
                {
                    cmd.Parameters.Add("@branch_code", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                }
                cmd.Parameters.Add("@callelio_accounts_id", SqlDbType.Int).Value = lkAccount.EditValue;
                // A new row always gets systemdate as lostdate, whether or not a branch code is
                // set.
                cmd.Parameters.Add("@lostdate", SqlDbType.DateTime).Value = this.systemdate;
                cmd.Parameters.Add("@userid", SqlDbType.Int).Value = UserID;
            }
            else
            {
                // An update changes only isdefault. The account, branch and user stay as they were
                // created.
                cmd.CommandText = "UPDATE callelio_branchuseaccount SET isdefault=@isdefault WHERE id=" + BranchId.ToString();
            }
            // Both statements use @isdefault, so it is added after the branch.
            cmd.Parameters.Add("@isdefault", SqlDbType.Bit).Value = chkIsDefault.Checked;
            try
            {
                if (BranchId == -1)
                {
                    // SCOPE_IDENTITY comes back as a decimal, so Convert.ToInt32 turns it into the
                    // int id.
                    BranchId = Convert.ToInt32(cmd.ExecuteScalar());
                }
                else
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught. The command is cleared and disposed, the message is
                // shown, and the method returns early.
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
            // IsDBChanged tells the opener that data changed, the same way this form checks
            // CalleLioAccounts.IsDBChanged.
            IsDBChanged = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
