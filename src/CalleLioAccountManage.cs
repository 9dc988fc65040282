/*
 * Dialog that adds or edits one bank account of the merchant screen (a row of t_mcc_attendee). The
 * caller sets i_ID to edit a row, or leaves -1 to add one; after a save i_ID holds the row's id so
 * that the caller can focus it. The button beside the account name asks Orion for the name of the account
 * under that bank code and number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginInterface;

namespace AlroVik
{
    public class CalleLioAccountManage : FormPlugin
    {
        /// <summary>
        /// -1 means add. After an insert, Save_DB replaces it with the new attendee_id, so a second
        /// save from the same dialog updates that row instead of adding another.
        /// </summary>
        public int i_ID = -1;
        DataSet ds = new DataSet();

        public CalleLioAccountManage()
        {
            InitializeComponent();
        }

        void CalleLioAccountManage_Load(object sender, EventArgs e)
        {
            // When editing, the row is loaded into the editors. An id with no row leaves them
            // empty, and a save then still takes the UPDATE branch.
            if (i_ID != -1)
            {
                DBRes.AddParam(new SqlParameter("@attendee_id", SqlDbType.Int)).Value = i_ID;
                DBRes.Fill(ds, "SELECT * FROM [t_mcc_attendee] WHERE [attendee_id] = @attendee_id", "account");
                if (ds.Tables["account"].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables["account"].Rows[0];
                    te_bank.EditValue = dr["bank_name"];
                    te_number.EditValue = dr["account_number"];
                    te_name.EditValue = dr["account_name"];
                    ce_self.EditValue = dr["is_self"];
                }
            }

            // The fields stay usable, but with btnSave disabled neither its click nor Enter can
            // save anything.
            if (!isEditable)
            {
                btnSave.Enabled = false;
            }

            isLoading = false;
        }

        void btnCheck_Click(object sender, EventArgs e)
        {
            AlreRen_BankAccountInfo info = null;
            // info is set by the first delegate and read by the second, which relies on the lookup
            // having run. A failed lookup shows the service's message and leaves the name as it
            // was.
            ShowLoading(() => { info = AlreRenStaffs.GetDansInfoFromOrionWebapi(te_bank.Text.Trim(), te_number.Text.Trim()); }, () =>
            {
                if (info.is_succeeded)
                    te_name.EditValue = info.name;
                else
                    SetOrShowErrMsg(info.message);
            });
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            string error = string.Empty;
            // Each empty field adds its own line, so all missing fields are reported at once. For
            // example, an empty bank and an empty name give two lines and no save.
            if (te_bank.Text.Trim() == string.Empty)
                error += "Банкаа оруулна уу. \n";
            if (te_number.Text.Trim() == string.Empty)
                error += "Дансны дугаараа оруулна уу. \n";
            if (te_name.Text.Trim() == string.Empty)
                error += "Дансны нэрээ оруулна уу. \n";
            if (error != string.Empty)
            {
                SetOrShowErrMsg(error);
                return;
            }

            bool isSaved = false;
            // isSaved is set inside the delegate. Only a true result marks the data changed and
            // sets DialogResult to OK, which closes the modal dialog for the caller.
            ShowLoading(() => { isSaved = Save_DB(); }, null, "Хадгалж байна...");
            if (isSaved)
            {
                IsDBChanged = true;
                DialogResult = DialogResult.OK;
            }
        }

        bool Save_DB()
        {
            SqlCommand cmd = new SqlCommand(string.Empty, Conn);
            if (i_ID == -1)
            {
                // user_name becomes one more than the largest integer user_name among author
                // non-guest rows: a largest of 7 gives 8, and with no such rows ISNULL gives 0 + 1
                // = 1. The aggregate SELECT yields one row even then, so one row is always
                // inserted, and the trailing SELECT hands its new identity to ExecuteScalar.
                cmd.CommandText = "INSERT INTO [t_mcc_attendee]([user_name], [is_author], [is_guest], [bank_name], [account_number], [account_name], [is_self]) SELECT ISNULL(MAX(CAST([user_name] AS INT)), 0) + 1, 1, 0, @bank_name, @account_number, @account_name, @is_self FROM [t_mcc_attendee] WHERE [is_author] = 1 AND [is_guest] = 0; SELECT CAST(SCOPE_IDENTITY() AS INT)";
            }
            else
            {
                cmd.CommandText = "UPDATE [t_mcc_attendee] SET [bank_name] = @bank_name, [account_number] = @account_number, [account_name] = @account_name, [is_self] = @is_self WHERE [attendee_id] = @attendee_id";
                cmd.Parameters.Add("@attendee_id", SqlDbType.Int).Value = i_ID;
            }
            cmd.Parameters.Add("@bank_name", SqlDbType.NVarChar, 50).Value = te_bank.Text.Trim();
            cmd.Parameters.Add("@account_number", SqlDbType.NVarChar, 50).Value = te_number.Text.Trim();
            // Only the name passes through ConvertAsciiToUnicode; the bank code and number are
            // stored trimmed, as typed.
            cmd.Parameters.Add("@account_name", SqlDbType.NVarChar, 100).Value = ConvertAsciiToUnicode(te_name.Text.Trim());
            cmd.Parameters.Add("@is_self", SqlDbType.Bit).Value = ce_self.Checked;
            try
            {
                // i_ID changes only when the insert succeeds, because an exception skips the
                // assignment.
                if (i_ID == -1)
                    i_ID = Convert.ToInt32(cmd.ExecuteScalar());
                else
                    cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Only SqlException is handled here; any other exception leaves Save_DB for
                // ShowLoading to handle.
                SetOrShowErrMsg("Алдаа гарлаа. " + ex.Message);
                return false;
            }
            finally
            {
                // Only the command is disposed; Conn stays with the form.
                cmd.Dispose();
            }
            return true;
        }

        TextEdit te_bank, te_number, te_name;
        CheckEdit ce_self;
        SimpleButton btnCheck, btnSave, btnCancel;

        /// <summary>
        /// The label and edit rows are 30 pixels apart, with labels 3 lower so they line up.
        /// te_name is narrowed from 190 to 160 so that, starting at 120, it ends at 280, just left
        /// of btnCheck at 285.
        /// </summary>
        void InitializeComponent()
        {
            this.te_bank = new TextEdit();
            this.te_number = new TextEdit();
            this.te_name = new TextEdit();
            this.btnCheck = new SimpleButton();
            this.ce_self = new CheckEdit();
            this.btnSave = new SimpleButton();
            this.btnCancel = new SimpleButton();
            string[] captions = { "Банкны код", "Дансны дугаар", "Дансны нэр" };
            Control[] edits = { this.te_bank, this.te_number, this.te_name };
            for (int i = 0; i < edits.Length; i++)
            {
                this.Controls.Add(new LabelControl { Text = captions[i], Location = new System.Drawing.Point(20, 23 + i * 30), AutoSize = true });
                edits[i].Location = new System.Drawing.Point(120, 20 + i * 30);
                edits[i].Size = new System.Drawing.Size(190, 20);
                this.Controls.Add(edits[i]);
            }
            this.te_name.Size = new System.Drawing.Size(160, 20);
            this.btnCheck.Text = "...";
            this.btnCheck.Location = new System.Drawing.Point(285, 79);
            this.btnCheck.Size = new System.Drawing.Size(25, 22);
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.ce_self.Properties.Caption = "Өөрийн";
            this.ce_self.Location = new System.Drawing.Point(120, 110);
            this.btnSave.Text = "Хадгалах";
            this.btnSave.Location = new System.Drawing.Point(120, 145);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Text = "Буцах [Esc]";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 145);
            this.Controls.AddRange(new Control[] { this.btnCheck, this.ce_self, this.btnSave, this.btnCancel });
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 185);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Данс";
            this.Load += new EventHandler(this.CalleLioAccountManage_Load);
        }
    }
}
