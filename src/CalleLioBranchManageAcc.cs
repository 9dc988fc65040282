/*
 * Dialog that links a bank account to a branch. On load it fills the account lookup and, when an
 * ID was passed in, shows that record's account and approval flag. Save checks the selection and,
 * for approved accounts, asks the database whether the branch already has the account. It then
 * runs the insert or update behind a loading form and closes with OK. The lookup's ellipsis button
 * opens the account form and reloads the list when that form reports a change.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace AlroVik
{
    public partial class CalleLioBranchManageAcc : PluginInterface.FormPlugin
    {
        /// <summary>
        /// Holds both the lookup list (table strtablename) and the single-record and
        /// duplicate-check results (table "ds").
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Set by the caller; written as the approval date on insert and used in the duplicate
        /// check when no branch is given.
        /// </summary>
        public DateTime systemdate;
        /// <summary>
        /// -1 selects add mode in load and save; any other value is the record being edited.
        /// </summary>
        public int i_ID = -1;
        private string strtablename = "GetAccbanklist";
        /// <summary>
        /// Empty means no branch: the database gets DBNull for the branch code instead of an empty
        /// string.
        /// </summary>
        public string branch_code = string.Empty;

        public CalleLioBranchManageAcc()
        {
            this.InitializeComponent();
            this.btnSave.Image = (System.Drawing.Image)global::PluginInterface._static.rm.GetObject("btnSave.Image");
        }

        private void CalleLioManageAcc_Load(object sender, EventArgs e)
        {
            PluginInterface.FormPlugin.DBRes.Fill(this.ds, "FQGetBankAccount", this.strtablename);
            this.lueAccount.Properties.DataSource = this.ds.Tables[this.strtablename];

            if (i_ID == -1)
            {
                this.Text = ("Add New");
            }
            else
            {
                this.Text = ("Edit");
                // Only runs in edit mode, so i_ID is a real record ID here; Rows[0] assumes the
                // query returned that record.
                PluginInterface.FormPlugin.DBRes.Fill(this.ds, "Select t1.acc_id,t1.acc_name,t1.approve_status,t1.bank_code,t1.acc_type,t1.Branch_Code,t1.HQ_Approver,t2.Branch_Name,t3.HQCode,t1.RefNo,t1.OriginalAccountNo,t1.VendorName,t1.CommitNum,t1.LastUpdate,t1.CertificateType,t1.IDCard,t1.RefNo,t1.VendorName,t1.OriginalAccountNo,t1.DataSource From FQAccount t1 Left Join FQBranch t2 On t1.Branch_code = t2.Branch_code Left Join HQ t3 On t2.HQID = t3.HQID Where acc_id = " + i_ID.ToString(), "ds");
                DataRow ToEditRow = ds.Tables["ds"].Rows[0];
                this.lueAccount.EditValue = ToEditRow["acc_id"]; // the lookup's value member
                // Setting the lookup above raises EditValueChanged, which copies the list's
                // approve_status into the box, so the stored status is set after it.
                this.chkstatus.EditValue = ToEditRow["approve_status"];
            }

            if (!this.isEditable)
            {
                this.btnSave.Enabled = false;
            }
            // Cleared last so the changes made during load are not treated as user edits.
            this.isLoading = false;

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            // Both checks run before anything reaches the database, and their messages are joined
            // so one dialog shows every problem.
            if (PluginInterface.FormPlugin.NULL.Contains(this.lueAccount.EditValue))
                strMsg += ("Bank Account Cannot be Empty.");

            if (!PluginInterface.FormPlugin.NULL.Contains(this.lueAccount.EditValue))
            {
                // A selection whose row has no acc_id is reported as an account already in use.
                if (PluginInterface.FormPlugin.NULL.Contains(this.lueAccount.GetColumnValue("acc_id")) || this.lueAccount.GetColumnValue("acc_id").ToString() == string.Empty)
                {
                    strMsg += ("This Account has been used.");
                }

            }

            if (strMsg != string.Empty)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(strMsg);
                return;
            }

            // The duplicate check runs only when the account is being marked approved; unapproved
            // saves skip it.
            if (chkstatus.Checked)
            {
                // With a branch the check gets the branch code and a null date; without one it
                // gets a null branch and systemdate, matching how the insert stores the pair.
                if (branch_code != string.Empty)
                {
                    PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("@PAYQR_Branch_code", SqlDbType.NVarChar, 50)).Value = branch_code;
                    PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("@PAYQR_ApproveDate", SqlDbType.DateTime)).Value = DBNull.Value;
                }
                else
                {
                    PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("@PAYQR_Branch_code", SqlDbType.NVarChar, 50)).Value = DBNull.Value;
                    PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("@PAYQR_ApproveDate", SqlDbType.DateTime)).Value = systemdate;
                }

                PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("@PAYQR_ApproveUser", SqlDbType.Int)).Value = PluginInterface.FormPlugin.UserID;
                PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("@PAYQR_Account", SqlDbType.NVarChar, 50)).Value = this.lueAccount.GetColumnValue("acc_name");

                PluginInterface.FormPlugin.DBRes.Fill(ds, "FQCheckExistingBranchParam", "ds");

                // Any returned row means the account is already registered, so the save stops
                // before SaveAccount runs.
                if (ds.Tables["ds"].Rows.Count > 0)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Sorry,The account has inputed yesterday!");
                    return;
                }
            }

            // SaveAccount runs under the loading form, and dispose is passed as the action to run
            // on success.
            PluginInterface.FormPlugin.ShowLoading(new PluginInterface.FLoadingForm.TheProcess(this.SaveAccount), new PluginInterface.FLoadingForm.TheActionIfSucceed(this.dispose), "Processing...");
        }

        private void SaveAccount()
        {
            SqlCommand sqlsave = new SqlCommand(string.Empty, this.Conn);
            if (i_ID == -1)
            {
                sqlsave.CommandText = ("Insert into t_branch_acc values(@PAYQR_Branch_code,@Account_Id,@Active,@PAYQR_ApproveDate,@PAYQR_ApproveUser); SELECT SCOPE_IDENTITY();");
                if (branch_code != string.Empty)
                {
                    sqlsave.Parameters.Add("@PAYQR_Branch_code", SqlDbType.NVarChar, 50).Value = branch_code;
                }
                else
                {
                    sqlsave.Parameters.Add("@PAYQR_Branch_code", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                }

                sqlsave.Parameters.Add("@Account_Id", SqlDbType.Int).Value = this.lueAccount.EditValue;
                sqlsave.Parameters.Add("@PAYQR_ApproveDate", SqlDbType.DateTime).Value = systemdate;
                sqlsave.Parameters.Add("@PAYQR_ApproveUser", SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;

            }
            else
                sqlsave.CommandText = ("UPDATE t_branch_acc SET Active=@active WHERE ID =" + i_ID.ToString());

            sqlsave.Parameters.Add("@Active", SqlDbType.Bit).Value = chkstatus.Checked;

            try
            {
                // On insert the scalar result is stored in i_ID, so a later save from this
                // instance takes the update path.
                if (i_ID == -1)
                    i_ID = Convert.ToInt32(sqlsave.ExecuteScalar());
                else
                    sqlsave.ExecuteNonQuery();
            }
            catch (SqlException TheSqlException)
            {
                // A SqlException is shown to the user and the command is cleared and disposed on
                // this path as well as on success.
                sqlsave.Parameters.Clear();
                sqlsave.Dispose();
                PluginInterface.FormPlugin.SetOrShowErrMsg("数据库写入失败，错误：" + TheSqlException.Message);
                return;
            }

            sqlsave.Parameters.Clear();
            sqlsave.Dispose();
            return;
        }

        private void dispose()
        {
            // Tells the caller the database changed; setting DialogResult closes the modal dialog.
            this.IsDBChanged = true;
            this.DialogResult = DialogResult.OK;
        }

        private void lueAccount_EditValueChanged(object sender, EventArgs e)
        {
            if (!PluginInterface.FormPlugin.NULL.Contains(this.lueAccount.EditValue))
            {
                // Selecting an account pre-fills the checkbox from that row's approve_status.
                this.chkstatus.Checked = Convert.ToBoolean(this.lueAccount.GetColumnValue("approve_status"));
            }
        }

        private void btnCreateBankAcc_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the lookup's ellipsis button opens the account form; the combo button keeps its
            // normal drop-down.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                CalleLioAccounts newfr = new CalleLioAccounts();
                // The child form gets this form's connection and editability.
                newfr.Conn = this.Conn;
                newfr.isEditable = isEditable;
                newfr.ShowDialog();
                // The list is reloaded and rebound only if the child form reports a database
                // change.
                if (newfr.IsDBChanged)
                {
                    PluginInterface.FormPlugin.DBRes.Fill(this.ds, "FQGetbankAccount",this.strtablename);
                    this.lueAccount.Properties.DataSource = this.ds.Tables[this.strtablename];
                }
                newfr.Dispose();
            }
        }
    }


}
