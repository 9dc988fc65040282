/*
 * Loads an existing branch into the form or prepares a new one, lists the branch's payout accounts
 * in a grid, and saves the branch before pushing it and its accounts to an external system through
 * AlreRenStaffs. Load fills the lookups, then either takes a new code from CalleLioOperatorTable
 * or reads the CalleLioBranchSetting row, and ends with Refresh to fill the grid. Until the branch
 * is inserted, its account rows are identified by a null branch_code plus systemdate and UserID,
 * so Refresh, the account dialog, bt_AddCurrAcc and the FormClosed cleanup all depend on those two
 * values staying the same. Saving validates the grid, writes the branch in a transaction, then
 * deletes and re-adds the remote accounts before closing with OK.
 */
using PluginInterface;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace AlroVik
{
    public partial class CalleLioBranchManage : FormPlugin
    {
        /// <summary>
        /// Set by the caller before the form is shown; used as i_time, which ties account rows made
        /// before the branch exists to this session.
        /// </summary>
        public DateTime systemdate;
        /// <summary>
        /// Shared by every query in the form; the Temp table is reused by several queries in Load,
        /// and each read of it comes right after its own Fill.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Table names inside ds: MerchDB backs textBox2, SettingDB backs lue_Merchant,
        /// CalleLioBranchAccSetting backs the grid and AccountDB backs lue_Account.
        /// </summary>
        string MerchDB = "MerchDB";
        string SettingDB = "SettingDB";
        string CalleLioBranchAccSetting = "CalleLioBranchAccSetting";
        string AccountDB = "AccountDB";
        /// <summary>
        /// Empty means a new branch; after a successful insert _SaveBranch sets it to the new code,
        /// and from then on Refresh, FormClosed and the remote sync treat the branch as existing.
        /// </summary>
        public string branch_code = string.Empty;
        /// <summary>
        /// Only values above -1 are inserted as merchant_id and trigger SendBranchToOrion; -1 is
        /// stored as NULL.
        /// </summary>
        public int merchant_id = -1;

        public CalleLioBranchManage() : base()
        {
            InitializeComponent();
            this.bt_Save.Image = (Image)_static.rm.GetObject("Save");
            this.bt_Add.Image = (Image)_static.rm.GetObject("GridAdd");

            // The grid's style and key handlers are attached here rather than in the designer.
            this.gridView1.RowCellStyle += GridView_RowCellStyle;
            this.gridView1.KeyDown += Gridview_KeyDown;
        }

        /// <summary>
        /// A selected cell is drawn white on blue; otherwise only the currency_name cell of a row
        /// whose is_default is true turns light green. The NULL check comes first because
        /// Convert.ToBoolean throws on DBNull.
        /// </summary>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsCellSelected(e.RowHandle, e.Column))
            {
                e.Appearance.BackColor = Color.Blue;
                e.Appearance.ForeColor = Color.White;
            }
            else
            {
                if (!NULL.Contains(view.GetRowCellValue(e.RowHandle, "is_default")) && Convert.ToBoolean(view.GetRowCellValue(e.RowHandle, "is_default")))
                {
                    if (e.Column.FieldName == "currency_name")
                        e.Appearance.BackColor = Color.LightGreen;
                }
            }
        }
        /// <summary>
        /// Joins the display text of the selected cells with a tab between cells of one row and
        /// CRLF between rows; a separator is added only before the second and later items. Example:
        /// row 0 cells "A" and "B" plus row 2 cell "C" give "A\tB\r\nC".
        /// </summary>
        private string CopyToClipboard(GridView view)
        {
            string returnstr, rowstr;
            int sr;
            string RowDel = "	";
            string ColDel = "\r\n";

            returnstr = string.Empty;
            for (int r = 0; r < view.SelectedRowsCount; r++)
            {
                rowstr = string.Empty;
                sr = view.GetSelectedRows()[r];
                foreach (GridColumn col in view.GetSelectedCells(sr))
                {
                    rowstr += (rowstr != string.Empty ? RowDel : string.Empty) + view.GetRowCellDisplayText(sr, col);
                }
                returnstr += (returnstr != string.Empty ? ColDel : string.Empty) + rowstr;
            }
            return returnstr;
        }

        /// <summary>
        /// Escape closes the form with Cancel; Ctrl+C or Ctrl+Insert copy the selection only when
        /// no cell is being edited, and Handled stops the grid's own copy.
        /// </summary>
        private void Gridview_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            GridView view = sender as GridView;

            if (e.Control)
            {
                if (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert)
                {
                    if (!view.IsEditing)
                    {
                        Clipboard.SetDataObject(this.CopyToClipboard(view));
                        e.Handled = true;
                    }
                }
            }
        }

        private void CalleLioBranchManage_Load(object sender, EventArgs e)
        {
            // The column aliases setting_id and code match the ValueMember of textBox2 and
            // lue_Merchant.
            DBRes.Fill(ds, "SELECT MerchID AS setting_id, UserName AS name FROM InfoDB.dbo.MerchTable ORDER BY UserName", MerchDB);
            textBox2.Properties.DataSource = ds.Tables[MerchDB];
            DBRes.Fill(ds, "SELECT client_code AS code, name FROM InfoDB.dbo.WalletInfoTable ORDER BY name", SettingDB);
            lue_Merchant.Properties.DataSource = ds.Tables[SettingDB];

            // In-memory two-row lookup mapping display text to a bool; new branches start at
            // false.
            DataTable negative = new DataTable();
            negative.Columns.Add("name", typeof(string));
            negative.Columns.Add("value", typeof(bool));
            negative.Rows.Add(new object[] { "Үгүй", false });
            negative.Rows.Add(new object[] { "Тийм", true });
            bet_NegativeBalance.Properties.DataSource = negative;
            bet_NegativeBalance.EditValue = false;

            if (branch_code == string.Empty)
            {
                this.Text = "Мерчант салбар - Нэмэх";
                lue_Merchant.Properties.NullText = "Wallet-н Код";

                // The first non-null fcom_code among operators with has_direct_zahialga = 1
                // becomes the new branch code; with no such row the form is cancelled and loading
                // stops.
                DBRes.Fill(ds, "SELECT [fcom_code] FROM [CalleLioDB].[dbo].[CalleLioOperatorTable] WHERE [has_direct_zahialga] = 1 AND [fcom_code] IS NOT NULL", "Temp");
                if (ds.Tables["Temp"].Rows.Count > 0 && !NULL.Contains(ds.Tables["Temp"].Rows[0][0]))
                {
                    bbe_Code.Text = ds.Tables["Temp"].Rows[0][0].ToString();
                }
                else
                {
                    MessageBox.Show("Шинэ салбарын код авч чадсангүй!");
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
                // For a new branch, negative balance stays editable only when
                // is_supplier_online_zahialga is set.
                if (!AlreRenStaffs.is_supplier_online_zahialga)
                {
                    bet_NegativeBalance.Properties.ReadOnly = true;
                }
            }
            else//засвар хийж байгаа бол
            {
                this.Text = "Мерчант салбар - Засах";

                // Rows[0] throws if no row matches branch_code, so the caller must pass an
                // existing code.
                DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = branch_code;
                DBRes.Fill(ds, "SELECT * FROM CalleLioBranchSetting WHERE branch_code=@branch_code", "Temp");
                DataRow dr = ds.Tables["Temp"].Rows[0];

                textBox2.EditValue = dr["merchant_id"];
                bbe_Code.EditValue = dr["branch_code"];
                bet_Phone.EditValue = dr["phone"];
                lue_Merchant.EditValue = dr["merch_code"];
                bet_Name.EditValue = dr["branch_name"];
                bet_NegativeBalance.EditValue = dr["negative_balance"];
                // Code and negative balance are locked in edit mode; the UPDATE uses the code only
                // in its WHERE clause.
                bbe_Code.Properties.ReadOnly = true;
                bet_NegativeBalance.Properties.ReadOnly = true;
            }

            // The account lookup and its label are hidden in the designer and appear only when
            // is_OF_DB is set.
            if (DefaultSettings.is_OF_DB)
            {
                DBRes.Fill(ds, "SELECT setting_id, account_name, is_default FROM AccountDB.dbo.Account WHERE deleted=0 ORDER BY account_name", AccountDB);
                lue_Account.Properties.DataSource = ds.Tables[AccountDB];
                labelControl4.Visible = true;
                lue_Account.Visible = true;

                // The stored def_account_id is preferred; otherwise the first account with
                // is_default = 1 is preselected; with neither the lookup stays empty.
                DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = branch_code;
                DBRes.Fill(ds, "SELECT def_account_id FROM CalleLioBranchSetting WHERE branch_code=@branch_code", "Temp");
                if (ds.Tables["Temp"].Rows.Count > 0 && !NULL.Contains(ds.Tables["Temp"].Rows[0]["def_account_id"]))
                {
                    lue_Account.EditValue = ds.Tables["Temp"].Rows[0]["def_account_id"];
                }
                else if (ds.Tables[AccountDB].Select("is_default = 1").Length != 0)
                {
                    lue_Account.EditValue = ds.Tables[AccountDB].Select("is_default = 1")[0]["setting_id"];
                }
            }

            // Save, Edit and Delete are disabled for read-only users after the grid is filled.
            Refresh();
            if (!isEditable)
            {
                bt_Save.Enabled = false;
                bt_Edit.Enabled = false;
                bt_Del.Enabled = false;
            }
            isLoading = false;
        }

        /// <summary>
        /// When the branch was never inserted and the form is not closed with OK, account rows made
        /// in this session (null branch_code, same i_time and user) are deleted, ignoring errors.
        /// After a successful insert branch_code is no longer empty, so this cleanup is skipped
        /// even if the remote sync keeps the result from being OK.
        /// </summary>
        private void CalleLioBranchManage_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.OK && branch_code == string.Empty)
            {
                SqlCommand cmd = new SqlCommand("DELETE FROM CalleLioBranchAccSetting WHERE branch_code IS NULL AND i_time=@i_time AND user_id=@user_id", Conn);
                cmd.Parameters.Add("@i_time", SqlDbType.DateTime).Value = systemdate;
                cmd.Parameters.Add("@user_id", SqlDbType.Int).Value = UserID;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch { }
            }
        }

        /// <summary>
        /// An existing branch is queried by code with a null i_time; a new one by a null code with
        /// systemdate; both pass UserID.
        /// </summary>
        private void Refresh()
        {
            // The focused row is restored after reloading and clamped to the last row. Example:
            // focus on row 5 with 3 rows left gives focus to row 2.
            int r_index = gridView1.FocusedRowHandle;

            if (branch_code != string.Empty)
            {
                DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = branch_code;
                DBRes.AddParam(new SqlParameter("@i_time", SqlDbType.DateTime)).Value = DBNull.Value;
            }
            else
            {
                DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = DBNull.Value;
                DBRes.AddParam(new SqlParameter("@i_time", SqlDbType.DateTime)).Value = systemdate;
            }
            DBRes.AddParam(new SqlParameter("@user_id", SqlDbType.Int)).Value = UserID;

            DBRes.Fill(ds, "EXEC dbo.SP_GetBranchAccs @branch_code, @i_time, @user_id", CalleLioBranchAccSetting);
            gridControl1.DataSource = ds.Tables[CalleLioBranchAccSetting];

            if (r_index >= 0)
            {
                if (gridView1.RowCount > r_index)
                    gridView1.FocusedRowHandle = r_index;
                else
                    gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            }
        }

        /// <summary>
        /// All failed checks are collected into one message, joined by the /br/ marker, and shown
        /// together; saving starts only if none fail.
        /// </summary>
        private void bt_Save_Click(object sender, EventArgs e)
        {
            string header_text = String.Empty;

            if (ds.Tables[CalleLioBranchAccSetting].Rows.Count == 0)
            {
                header_text += "Салбарын дансны мэдээлэл хоосон байна!/br/";
            }

            // At least one account must have currency_name MNT.
            if (ds.Tables[CalleLioBranchAccSetting].Rows.Count > 0 && ds.Tables[CalleLioBranchAccSetting].Select("currency_name = 'MNT'").Length == 0)
            {
                header_text += "Төгрөгийн данс оруулаагүй байна!/br/";
            }

            if (NULL.Contains(lue_Merchant.EditValue))
            {
                header_text += "Мерчант сонгоогүй байна!/br/";
            }

            // Zero accounts marked is_acc_pre is allowed; only more than one is rejected. Example:
            // two rows with is_acc_pre true give a count of 2 and the save stops.
            int def_count_acc = 0;
            foreach (DataRow row in ds.Tables[CalleLioBranchAccSetting].Rows)
            {
                if (!NULL.Contains(row["is_acc_pre"]) && Convert.ToBoolean(row["is_acc_pre"]))
                    def_count_acc++;
            }
            if (def_count_acc > 1)
            {
                header_text += "Салбариин төлбөр төлөгдөх үеийн үндсэн дансаа 1 сонгоно уу!/br/";
            }

            if (header_text != String.Empty)
            {
                SetOrShowErrMsg(header_text);
                return;
            }

            // _SaveBranch is passed as the work and _SaveBranch_end as the follow-up.
            ShowLoading(_SaveBranch, _SaveBranch_end, "Шинэчлэгдэж байна...");
        }
        /// <summary>
        /// Runs one INSERT for a new branch, adding merchant_id, i_time and user_id, or one UPDATE
        /// that changes only phone, merchant code, negative balance and default account.
        /// </summary>
        void _SaveBranch()
        {
            SqlCommand cmd = new SqlCommand(string.Empty, Conn);
            SqlTransaction tran = StartTransactionWithConnCheck(Conn, true, true);
            cmd.Transaction = tran;
            if (branch_code == string.Empty)
            {
                cmd.CommandText = "INSERT INTO CalleLioBranchSetting (branch_code, phone, merch_code, negative_balance, def_account_id, merchant_id, i_time, user_id) VALUES (@branch_code, @phone, @merch_code, @negative_balance, @def_account_id, @merchant_id, @i_time, @user_id)";
                if (merchant_id > -1)
                    cmd.Parameters.Add("@merchant_id", SqlDbType.Int).Value = merchant_id;
                else
                    cmd.Parameters.Add("@merchant_id", SqlDbType.Int).Value = DBNull.Value;
                cmd.Parameters.Add("@i_time", SqlDbType.DateTime).Value = systemdate;
                cmd.Parameters.Add("@user_id", SqlDbType.Int).Value = UserID;
            }
            else
            {
                cmd.CommandText = "UPDATE CalleLioBranchSetting SET phone=@phone, merch_code=@merch_code, negative_balance=@negative_balance, def_account_id=@def_account_id WHERE branch_code=@branch_code";
            }
            // In edit mode bbe_Code holds the loaded code and is read-only, so it matches the
            // UPDATE's WHERE clause.
            cmd.Parameters.Add("@branch_code", SqlDbType.NVarChar, 50).Value = bbe_Code.Text;
            cmd.Parameters.Add("@phone", SqlDbType.NVarChar, 50).Value = ConvertAsciiToUnicode(bet_Phone.Text.Trim());
            cmd.Parameters.Add("@merch_code", SqlDbType.NVarChar, 50).Value = lue_Merchant.EditValue;
            cmd.Parameters.Add("@negative_balance", SqlDbType.Bit).Value = bet_NegativeBalance.EditValue;
            // The default account is written only when the lookup is shown and has a value;
            // otherwise NULL is stored.
            if (DefaultSettings.is_OF_DB && !NULL.Contains(lue_Account.EditValue))
                cmd.Parameters.Add("@def_account_id", SqlDbType.Int).Value = lue_Account.EditValue;
            else
                cmd.Parameters.Add("@def_account_id", SqlDbType.Int).Value = DBNull.Value;

            // On SqlException the rollback is attempted, the error shown and nothing committed;
            // branch_code stays empty because it is assigned only after ExecuteNonQuery succeeds.
            try
            {
                cmd.ExecuteNonQuery();
                if (branch_code == string.Empty)
                    branch_code = bbe_Code.Text;
            }
            catch (SqlException er)
            {
                try
                {
                    tran.Rollback();
                }
                catch { }
                cmd.Parameters.Clear();
                cmd.Dispose();
                SetOrShowErrMsg("Хадгалахад алдаа гарлаа! " + er.Message);
                return;
            }
            cmd.Parameters.Clear();
            cmd.Dispose();
            tran.Commit();
        }
        /// <summary>
        /// Marks the data as changed, sends the branch when a merchant id exists, deletes the
        /// branch's remote accounts and re-adds one per grid row. Any false result returns before
        /// DialogResult is set, so the form stays open; the delete runs before the adds so the
        /// remote list mirrors the grid.
        /// </summary>
        void _SaveBranch_end()
        {
            IsDBChanged = true;
            if (merchant_id > -1 && !AlreRenStaffs.SendBranchToOrion(merchant_id, Conn.Database, bbe_Code.Text, bet_Name.Text, lue_Merchant.EditValue.ToString(), textBox2.EditValue, Convert.ToBoolean(bet_NegativeBalance.EditValue)))
                return;
            if (!AlreRenStaffs.DeleteBranchAccsFromOrion(branch_code, Conn.Database))
                return;
            foreach (DataRow row in ds.Tables[CalleLioBranchAccSetting].Rows)
            {
                if (!AlreRenStaffs.AddBranchAccToOrion(row["currency"].ToString(), row["acc_name"].ToString(), row["acc_number"].ToString(), row["bank_code"].ToString(), !NULL.Contains(row["is_acc_pre"]) && Convert.ToBoolean(row["is_acc_pre"]), branch_code, Conn.Database))
                    return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double-click that _MouseCheck accepts acts like the Add button.
            if (!_static._MouseCheck(e, gridView1))
                return;
            bt_Add_Click(null, null);
        }

        private void bt_CheckMerchant_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Мерчант-н ID дугаар ");
        }

        private void bt_CheckAcc_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Дансны дугаарын түүхээс харах сонголтоор тооцоолж ");
        }

        /// <summary>
        /// With no focused row, GetFocusedDataRow yields no row, the lookup of setting_id throws,
        /// and the handler returns silently.
        /// </summary>
        private void bt_Del_Click(object sender, EventArgs e)
        {
            int drow = -1;
            try
            {
                drow = Convert.ToInt32(gridView1.GetFocusedDataRow()["setting_id"]);
            }
            catch { return; }
            if (System.Windows.Forms.MessageBox.Show("Энэ дансыг салбарын данснаас хасах уу?", "Устгах уу", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            // After confirmation the row is deleted at once, outside any transaction, and the grid
            // is reloaded.
            SqlCommand cmd = new SqlCommand("DELETE FROM CalleLioBranchAccSetting WHERE setting_id=" + drow.ToString(), Conn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException er)
            {
                SetOrShowErrMsg("Устгахад алдаа гарлаа! " + er.Message);
                cmd.Dispose();
                return;
            }
            IsDBChanged = true;
            this.Refresh();
        }

        /// <summary>
        /// Opens the account dialog without an i_ID, passing branch_code (empty for a new branch)
        /// and systemdate so a new row joins the same session key; on OK the grid reloads and
        /// focuses the row whose setting_id is the dialog's i_ID.
        /// </summary>
        private void bt_Edit_Click(object sender, EventArgs e)
        {
            CalleLioBranchManageAcc ff = new CalleLioBranchManageAcc();
            ff.Conn = Conn;
            ff.branch_code = branch_code;
            ff.systemdate = systemdate;
            ff.isEditable = isEditable;

            if (ff.ShowDialog() == DialogResult.OK)
            {
                IsDBChanged = true;
                this.Refresh();
                SetFocusNewRow_OnGrid(gridView1, ds.Tables[CalleLioBranchAccSetting], ff.i_ID, "setting_id");
            }
            ff.Dispose();
        }

        /// <summary>
        /// Passes the focused row's setting_id as i_ID; with no focused row the dialog is not
        /// opened.
        /// </summary>
        private void bt_Add_Click(object sender, EventArgs e)
        {
            int drow = -1;
            try
            {
                drow = Convert.ToInt32(gridView1.GetFocusedDataRow()["setting_id"]);
            }
            catch { return; }

            CalleLioBranchManageAcc ff = new CalleLioBranchManageAcc();
            ff.Conn = Conn;
            ff.i_ID = drow;
            ff.branch_code = branch_code;
            ff.systemdate = systemdate;
            ff.isEditable = isEditable;

            if (ff.ShowDialog() == DialogResult.OK)
            {
                IsDBChanged = true;
                this.Refresh();
            }
            ff.Dispose();
        }

        /// <summary>
        /// Adds each default account returned for this branch through SP_AddBranchAcc, using a null
        /// branch_code for an unsaved branch plus systemdate and UserID so Refresh finds the new
        /// rows.
        /// </summary>
        private void bt_AddCurrAcc_Click(object sender, EventArgs e)
        {
            DBRes.AddParam(new SqlParameter("@branch_code", SqlDbType.NVarChar, 50)).Value = branch_code;
            DBRes.Fill(ds, "EXEC dbo.SP_GetDefaultBranchAccs @branch_code", "defaultBranchAccs");
            SqlCommand cmd;
            foreach (DataRow row in ds.Tables["defaultBranchAccs"].Rows)
            {
                cmd = new SqlCommand(string.Empty, Conn);
                cmd.CommandText = "EXEC dbo.SP_AddBranchAcc @branch_code, @account_id, @i_time, @user_id, @is_pre";
                if (branch_code != string.Empty)
                    cmd.Parameters.Add("@branch_code", SqlDbType.NVarChar, 50).Value = branch_code;
                else
                    cmd.Parameters.Add("@branch_code", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                cmd.Parameters.Add("@account_id", SqlDbType.Int).Value = row["setting_id"];
                cmd.Parameters.Add("@i_time", SqlDbType.DateTime).Value = systemdate;
                cmd.Parameters.Add("@user_id", SqlDbType.Int).Value = UserID;
                cmd.Parameters.Add("@is_pre", SqlDbType.Bit).Value = row["is_pre"];
                // The first SqlException stops the loop; accounts added before it stay, and the
                // grid is not reloaded.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException er)
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    SetOrShowErrMsg(row["acc_name"].ToString() + ": " + er.Message);
                    return;
                }
                cmd.Parameters.Clear();
                cmd.Dispose();
                IsDBChanged = true;
            }
            this.Refresh();
        }
    }
}
