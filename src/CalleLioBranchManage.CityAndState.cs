/*
 * Runs the branch edit dialog: it loads the branch's accounts into a grid, checks them, saves the
 * branch and then mirrors it to Orion. ShowAcc fills the shared DataSet ds with account rows from
 * sp_getAccs. The add, edit, remove and activation handlers change the database and then call
 * ShowAcc again, so the grid always shows the stored state. bOK_Click checks the loaded rows and
 * the state lookup. Only when every check passes does it run SaveBranch under a loading form, with
 * SyncToOrion as the follow-up. The branch_code field decides between insert and update and which
 * key is used; SaveBranch fills it in after a first insert.
 */
namespace AlroVik
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CalleLioBranchManage : PluginInterface.FormPlugin
    {
        private string cityTableName = "Сум_дүүрэг";
        private string stateTableName = "Салбар_дансууд";
        /// <summary>
        /// Key of the DataSet table that holds the branch's account rows: ShowAcc fills it, and
        /// bOK_Click and SyncToOrion read it.
        /// </summary>
        private string branchAccTableName = "Хуулийн_хэлбэр";
        private string printSchemeTableName = "Төрлийн_зураглал";


        /// <summary>
        /// Doubles each single quote so the text can sit inside a SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A selected cell gets a blue background with white text, and that wins over the
        /// main-account highlight. Otherwise only the main-flag column turns light green, and only
        /// when the row's flag is non-null and true.
        /// </summary>
        private void gridView2_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            bool isSelected = (sender as GridView).IsCellSelected(e.RowHandle, e.Column);
            if (isSelected)
            {
                e.Appearance.BackColor = Color.Blue;
                e.Appearance.ForeColor = Color.White;
            }
            else
            {
                // The NULL check comes first so Convert.ToBoolean never sees a value from that
                // list.
                bool isMain = !PluginInterface.FormPlugin.NULL.Contains(((GridView) sender).GetRowCellValue(e.RowHandle, "Үндсэн_эсэх")) && Convert.ToBoolean(((GridView) sender).GetRowCellValue(e.RowHandle, "Үндсэн_эсэх"));
                if (isMain && (e.Column.FieldName == "Үндсэн_эсэх"))
                {
                    e.Appearance.BackColor = Color.LightGreen;
                }
            }
        }

        /// <summary>
        /// Escape cancels the dialog. Ctrl+C or Ctrl+Insert copies the grid's text through
        /// CopyToClipboard, but only while no cell editor is open, so normal copying inside an
        /// editor still works.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
            }
            else
            {
                GridView gridView = sender as GridView;
                if ((e.Control && ((e.KeyCode == Keys.C) || (e.KeyCode == Keys.Insert))) && !gridView.IsEditing)
                {
                    string text = this.CopyToClipboard(gridView);
                    Clipboard.SetDataObject(text);
                    // Marking the key handled keeps the grid's own copy handler from replacing the
                    // clipboard text.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reloads the accounts and keeps the cursor near where it was. For example, with row 5
        /// focused and only 3 rows after the reload, focus moves to row 2. A negative handle (no
        /// row) is left alone.
        /// </summary>
        private void ShowAcc()
        {
            int focusedRowHandle = this.gvAcc.FocusedRowHandle;
            // A saved branch is looked up by code with a null date; a new, unsaved branch sends a
            // null code and the system date instead.
            if (this.branch_code != string.Empty)
            {
                PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("sCode", SqlDbType.NVarChar, 50)).Value = this.branch_code;
                PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("sDate", SqlDbType.DateTime)).Value = DBNull.Value;
            }
            else
            {
                PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("sCode", SqlDbType.NVarChar, 50)).Value = DBNull.Value;
                PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("sDate", SqlDbType.DateTime)).Value = this.systemdate;
            }
            PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("iUser", SqlDbType.Int)).Value = PluginInterface.FormPlugin.UserID;
            PluginInterface.FormPlugin.DBRes.Fill(this.ds, "sp_getAccs", this.branchAccTableName);
            this.gcAcc.DataSource = this.ds.Tables[this.branchAccTableName];
            if (focusedRowHandle >= 0)
            {
                if (this.gvAcc.RowCount > focusedRowHandle)
                {
                    this.gvAcc.FocusedRowHandle = focusedRowHandle;
                }
                else
                {
                    this.gvAcc.FocusedRowHandle = this.gvAcc.RowCount - 1;
                }
            }
        }

        /// <summary>
        /// Collects every problem into one message rather than stopping at the first. The checks
        /// are: no accounts; accounts but none with main_yn = 1; no legal-form value in luState;
        /// and more than one main account. Saving starts only when the message is still empty.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            if (this.ds.Tables[this.branchAccTableName].Rows.Count == 0)
            {
                message = message + "\n-Бүртгэлтэй данс байхгүй байна.";
            }
            if ((this.ds.Tables[this.branchAccTableName].Rows.Count > 0) && (this.ds.Tables[this.branchAccTableName].Select("main_yn = 1").Length == 0))
            {
                message = message + "\n-Үндсэн данс тодорхойлогдоогүй байна.";
            }
            if (PluginInterface.FormPlugin.NULL.Contains(this.luState.EditValue))
            {
                message = message + "\n-Хуулийн хэлбэр оруулна уу.";
            }

            // Counts main accounts by hand, skipping null flags, so a duplicate main account is
            // caught as well as a missing one.
            int mainCount = 0;
            foreach (DataRow row in this.ds.Tables[this.branchAccTableName].Rows)
            {
                if (!PluginInterface.FormPlugin.NULL.Contains(row["main_yn"]) && Convert.ToBoolean(row["main_yn"]))
                {
                    mainCount++;
                }
            }
            if (mainCount > 1)
            {
                message = message + "\n-Үндсэн данс 1 аас олон байна.";
            }
            if (message != string.Empty)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(message);
            }
            else
            {
                // SaveBranch is passed as the process and SyncToOrion as the follow-up delegate
                // for the loading form.
                PluginInterface.FormPlugin.ShowLoading(new PluginInterface.FLoadingForm.TheProcess(this.SaveBranch), new PluginInterface.FLoadingForm.TheActionIfSucceed(this.SyncToOrion), "Түр хүлээнэ үү ...");
            }
        }

        /// <summary>
        /// Opens the account dialog for a new account, giving it the connection, branch code,
        /// system date and edit rights. After OK it reloads and then focuses the row whose id
        /// equals the dialog's BranchId.
        /// </summary>
        private void btAddAcc_Click(object sender, EventArgs e)
        {
            using (CalleLioBranchManageAcc acc = new CalleLioBranchManageAcc())
            {
                acc.Conn = base.Conn;
                acc.branch_code = this.branch_code;
                acc.systemdate = this.systemdate;
                acc.isEditable = base.isEditable;
                if (acc.ShowDialog() == DialogResult.OK)
                {
                    base.IsDBChanged = true;
                    ShowAcc();
                    base.SetFocusNewRow_OnGrid(this.gvAcc, this.ds.Tables[this.branchAccTableName], acc.BranchId, "id");
                }
            }
        }

        /// <summary>
        /// Any failure while reading the focused row's id ends the handler quietly, for example
        /// when no row is focused.
        /// </summary>
        private void btEditAcc_Click(object sender, EventArgs e)
        {
            int id = -1;
            try
            {
                id = Convert.ToInt32(this.gvAcc.GetFocusedDataRow()["id"]);
            }
            catch
            {
                return;
            }
            using (CalleLioBranchManageAcc acc = new CalleLioBranchManageAcc())
            {
                acc.Conn = base.Conn;
                // Setting BranchId makes the shared account dialog open that record for editing
                // instead of creating one.
                acc.BranchId = id;
                acc.branch_code = this.branch_code;
                acc.systemdate = this.systemdate;
                acc.isEditable = base.isEditable;
                if (acc.ShowDialog() == DialogResult.OK)
                {
                    base.IsDBChanged = true;
                    ShowAcc();
                }
            }
        }

        /// <summary>
        /// Deletes the focused account from WTD002D after a Yes/No confirmation. A SQL error is
        /// shown and leaves the grid and IsDBChanged untouched; success marks the data changed and
        /// reloads.
        /// </summary>
        private void btRemoveAcc_Click(object sender, EventArgs e)
        {
            int id = -1;
            try
            {
                id = Convert.ToInt32(this.gvAcc.GetFocusedDataRow()["id"]);
            }
            catch
            {
                return;
            }
            if (MessageBox.Show("Устгахдаа итгэлтэй байна уу?", "Анхаар", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            SqlCommand command = new SqlCommand("delete from WTD002D where i_ID = " + id.ToString(), base.Conn);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlException exception)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg("Алдаа гарлаа:" + exception.Message);
                command.Dispose();
                return;
            }
            command.Dispose();
            base.IsDBChanged = true;
            ShowAcc();
        }

        /// <summary>
        /// _MouseCheck decides whether the double-click counts; if it does, it acts like the edit
        /// button.
        /// </summary>
        private void gvAcc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (PluginInterface._static._MouseCheck(e, this.gvAcc))
            {
                this.btEditAcc_Click(null, null);
            }
        }

        /// <summary>
        /// Both city buttons only show a note on how city names must be written; neither changes
        /// any data.
        /// </summary>
        private void btAddCity_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Сангийн сайдын 2009 оны А/200 дугаар тушаалаар баталсан\n«Төсвийн ерөнхийлөн захирагчдын төсвийн байгууллагатай холбоотой дансны ангиллын лавлах»\n«Хэсэг 6 - Орон нутаг, сумын код»-т бүртгэлтэй нэрээр бичнэ.");
        }

        private void btEditCity_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Сангийн сайдын 2009 оны А/200 дугаар тушаалаар баталсан\n«Төсвийн ерөнхийлөн захирагчдын төсвийн байгууллагатай холбоотой дансны ангиллын лавлах»\n«Хэсэг 6 - Орон нутаг, сумын код»-т бүртгэлтэй нэрээр бичнэ.");
        }

        /// <summary>
        /// Writes the branch inside a transaction. An empty branch_code means a new branch:
        /// sp_insertWTD001M, which also gets the merchant id (DBNull when merchant_id is -1 or
        /// lower), the system date and the user. Otherwise sp_updateWTD001M is used without those.
        /// Both get the code, order point, legal form, active flag and print scheme.
        /// </summary>
        private void SaveBranch()
        {
            SqlCommand comm = new SqlCommand(string.Empty, base.Conn);
            SqlTransaction tran = PluginInterface.FormPlugin.StartTransactionWithConnCheck(base.Conn, true, true);
            comm.Transaction = tran;
            if (this.branch_code == string.Empty)
            {
                comm.CommandText = "sp_insertWTD001M";
                if (this.merchant_id > -1)
                {
                    comm.Parameters.Add(TextCatalog.ca(975682190), SqlDbType.Int).Value = this.merchant_id;
                }
                else
                {
                    comm.Parameters.Add(TextCatalog.ca(975682190), SqlDbType.Int).Value = DBNull.Value;
                }
                comm.Parameters.Add("sDate", SqlDbType.DateTime).Value = this.systemdate;
                comm.Parameters.Add("iUser", SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;
            }
            else
            {
                comm.CommandText = "sp_updateWTD001M";
            }
            comm.CommandType = CommandType.StoredProcedure;
            comm.Parameters.Add("sCode", SqlDbType.NVarChar, 50).Value = this.tbBranchCode.Text;
            comm.Parameters.Add("order_тооцоолоогүй_дарааллын_цэг", SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode(this.tbOrderPoint.Text.Trim());
            comm.Parameters.Add("account_type", SqlDbType.NVarChar, 50).Value = this.luState.EditValue;
            comm.Parameters.Add("active", SqlDbType.Bit).Value = this.luActive.EditValue;
            // The print scheme is sent only on an OF database and when a scheme is chosen;
            // otherwise DBNull goes in its place.
            if (PluginInterface.FormPlugin.DefaultSettings.is_OF_DB && !PluginInterface.FormPlugin.NULL.Contains(this.luPrintScheme.EditValue))
            {
                comm.Parameters.Add("pos_terminal_type_id", SqlDbType.Int).Value = this.luPrintScheme.EditValue;
            }
            else
            {
                comm.Parameters.Add("pos_terminal_type_id", SqlDbType.Int).Value = DBNull.Value;
            }
            try
            {
                comm.ExecuteNonQuery();
                // After a first insert the typed code becomes branch_code, so SyncToOrion and
                // later reloads address the new branch.
                if (this.branch_code == string.Empty)
                {
                    this.branch_code = this.tbBranchCode.Text;
                }
            }
            catch (SqlException exception)
            {
                // Rollback errors are swallowed so the original SQL error still reaches the user;
                // returning early skips the commit.
                try
                {
                    tran.Rollback();
                }
                catch
                {
                }
                comm.Parameters.Clear();
                comm.Dispose();
                PluginInterface.FormPlugin.SetOrShowErrMsg("Алдаа гарлаа:" + exception.Message);
                return;
            }
            comm.Parameters.Clear();
            comm.Dispose();
            tran.Commit();
        }

        /// <summary>
        /// Pushes the saved branch to Orion in order: branch details (only when a merchant is set),
        /// then remove all of the branch's remote accounts, then add each local account back. The
        /// first failed step stops the process and leaves the dialog open. The dialog closes with
        /// OK only when every account has been added.
        /// </summary>
        private void SyncToOrion()
        {
            base.IsDBChanged = true;
            if ((this.merchant_id > -1) && !AlreRenStaffs.SendBranchToOrion(this.merchant_id, base.Conn.Database, this.tbBranchCode.Text, this.tbAddress.Text, this.luState.EditValue.ToString(), this.luCity.EditValue, Convert.ToBoolean(this.luActive.EditValue)))
            {
                return;
            }
            if (AlreRenStaffs.DeleteBranchAccsFromOrion(this.branch_code, base.Conn.Database))
            {
                foreach (DataRow row in this.ds.Tables[this.branchAccTableName].Rows)
                {
                    if (!AlreRenStaffs.AddBranchAccToOrion(row["account_number"].ToString(), row["Данс_дугаар"].ToString(), row["account_name"].ToString(), row["Дансны_нэр"].ToString(), Convert.ToBoolean(row["main_yn"]), this.branch_code, base.Conn.Database))
                    {
                        return;
                    }
                }
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Loads the active child schemes of this branch that carry non-blank dtsNested XML into a
        /// temptable. For each one it runs a batch that reads the /table_data/row nodes of that XML
        /// and sets WTD001M.active from each row's active to the matching i_id. Each scheme runs as
        /// its own command with no shared transaction, so an error stops the loop but keeps the
        /// updates already made.
        /// </summary>
        private void btActiveSwitch_Click(object sender, EventArgs e)
        {
            PluginInterface.FormPlugin.DBRes.AddParam(new SqlParameter("sCode", SqlDbType.NVarChar, 50)).Value = this.branch_code;
            PluginInterface.FormPlugin.DBRes.Fill(this.ds, "select i_id, dtsNested from WTD001M where len(isnull(ltrim(rtrim(dtsNested)), '')) > 0  and active = 1 and i_id in (select id from GetAllChildSchemes(@sCode))", "temptable");
            foreach (DataRow row in this.ds.Tables["temptable"].Rows)
            {
                SqlCommand command = new SqlCommand(string.Empty, base.Conn);
                command.CommandText = "declare @data_xml xml = @sValue\n" +
                    "SELECT\n" +
                    "	r.value('i_id[1]', 'int') as [i_id]\n" +
                    "	,r.value('active[1]', 'bit') as [active]\n" +
                    "FROM\n" +
                    "	@data_xml.nodes('/table_data/row') as a(r)\n" +
                    "declare @iID INT;\n" +
                    "declare @active bit\n" +
                    "\n" +
                    "declare Cur_WTD001M cursor for \n" +
                    "(\n" +
                    "	SELECT\n" +
                    "		r.value('i_id[1]', 'int') as [i_id]\n" +
                    "		,r.value('active[1]', 'bit') as [active]\n" +
                    "	FROM\n" +
                    "		@data_xml.nodes('/table_data/row') as a(r)" +
                    "\n" +
                    ")\n" +
                    "open Cur_WTD001M;\n" +
                    "fetch next from Cur_WTD001M into @iID, @active;\n" +
                    "while @@FETCH_STATUS = 0\n" +
                    "begin\n" +
                    "	update WTD001M set active = @active where i_id = @iID;\n" +
                    "fetch next from Cur_WTD001M into @iID, @active;\n" +
                    "end;\n" +
                    "close Cur_WTD001M;\n" +
                    "deallocate Cur_WTD001M;\n" +
                    string.Empty;
                if (this.branch_code != string.Empty)
                {
                    command.Parameters.Add("sCode", SqlDbType.NVarChar, 50).Value = this.branch_code;
                }
                else
                {
                    command.Parameters.Add("sCode", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                }
                command.Parameters.Add(TextCatalog.ca(975682850), SqlDbType.Int).Value = row["i_id"];
                command.Parameters.Add("sDate", SqlDbType.DateTime).Value = this.systemdate;
                command.Parameters.Add("iUser", SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;
                // The scheme's dtsNested XML becomes @sValue, which the batch copies into
                // @data_xml before walking its rows.
                command.Parameters.Add("sValue", SqlDbType.Xml).Value = row["dtsNested"];
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (SqlException exception)
                {
                    command.Parameters.Clear();
                    command.Dispose();
                    PluginInterface.FormPlugin.SetOrShowErrMsg(row["Данс_дугаар"].ToString() + " - Алдаа гарлаа\n" + exception.Message);
                    return;
                }
                command.Parameters.Clear();
                command.Dispose();
                base.IsDBChanged = true;
            }
            // Refreshes the account grid after all schemes have been applied.
            this.ShowAcc();
        }
    }
}
