/*
 * Loads lookup tables into the shared dsParam DataSet, prefills default selections, and saves a
 * branch activation after checking the selected user's PIN. Load fills each lookup from its own
 * named table, and Shown runs two count queries that can cancel the dialog. btnSave_Click collects
 * every validation error into one message, or else hands btnSaveClick to ShowLoading. btnSaveClick
 * creates the branch locally, sends it on, deletes the branch accounts remotely, and then re-adds
 * each account row. btnSaveSucceedClick then flags the change and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PluginInterface;

namespace AlroVik
{
    public partial class CalleLioActivateForSuulgats : FormPlugin
    {
        private void CalleLioForAgaLogUser_Load(object sender, EventArgs e)
        {
            DBRes.Fill(dsParam, TextCatalog.Get(975674152), TextCatalog.Get(975668407));
            lukWarehouses.Properties.DataSource = dsParam.Tables[TextCatalog.Get(975668407)];

            // A positive designed_warehouse_id fixes and locks the warehouse; zero or less leaves
            // it empty and editable.
            if (designed_warehouse_id > 0)
            {
                lukWarehouses.EditValue = designed_warehouse_id;
                lukWarehouses.Properties.ReadOnly = true;
            }

            DBRes.Fill(dsParam, TextCatalog.Get(975668389), TextCatalog.Get(975668283));
            lukWarehouseName.Properties.DataSource = dsParam.Tables[TextCatalog.Get(975668283)];
            // Only a single-row result is preselected and locked; with zero or several rows the
            // user must choose.
            if (dsParam.Tables[TextCatalog.Get(975668283)].Rows.Count == 1)
            {
                lukWarehouseName.EditValue = dsParam.Tables[TextCatalog.Get(975668283)].Rows[0][TextCatalog.Get(975673480)];
                lukWarehouseName.Properties.ReadOnly = true;
            }

            DBRes.Fill(dsParam, TextCatalog.Get(975668266), TextCatalog.Get(975668482));
            foreach (DataRow dr in dsParam.Tables[TextCatalog.Get(975668482)].Rows)
            {
                // Each row appends a separator, then two trimmed column values, so with rows A and
                // B the text is the separator, A's values, the separator, then B's values.
                txtAddress.Text += TextCatalog.Get(975668530) + dr[TextCatalog.Get(975673697)].ToString().Trim()+ TextCatalog.Get(975668537) + dr[TextCatalog.Get(975673046)].ToString().Trim();
            }
			// Drops the first two characters of the joined text; the check skips this when no rows
			// were appended.
			if (txtAddress.Text != string.Empty) txtAddress.Text = txtAddress.Text.Substring(2);

            // The branch lookup is filled and shown only for the OF database, and the first row
            // matching the filter becomes its default.
            if (DefaultSettings.is_OF_DB)
            {
                DBRes.Fill(dsParam, TextCatalog.Get(975668512), strWarehousesOF);
                lukBranchCode.Properties.DataSource = dsParam.Tables[strWarehousesOF];
                labelControl6.Visible = true;
                lukBranchCode.Visible = true;
                if (dsParam.Tables[strWarehousesOF].Select(TextCatalog.Get(975668745)).Length > 0)
                {
                    lukBranchCode.EditValue = dsParam.Tables[strWarehousesOF].Select(TextCatalog.Get(975668745))[0][TextCatalog.Get(975673480)];
                }
            }

            DBRes.Fill(dsParam, TextCatalog.Get(975668771), strWarehouse);
            lukUsers.Properties.DataSource = dsParam.Tables[strWarehouse];

            // The current user is preselected only when a row with that UserID exists in the users
            // table.
            if (dsParam.Tables[strWarehouse].Select(TextCatalog.Get(975669244) + UserID.ToString()).Length > 0)
            {
                lukUsers.EditValue = UserID;
            }
            if (!isEditable)
            {
                btnSave.Enabled = false;
            }
            // isLoading is cleared only after every default above has been assigned.
            isLoading = false;
        }

        private void CalleLioForAgaLogUser_Shown(object sender, EventArgs e)
        {
            DBRes.Fill(dsParam, TextCatalog.Get(975669228), TextCatalog.Get(975672970));
            // The first query cancels on any row, the second only on more than one. Both checks
            // run, so both messages can appear before the cancelled dialog closes.
            if (dsParam.Tables[TextCatalog.Get(975672970)].Rows.Count > 0)
            {
                MessageBox.Show(this, TextCatalog.Get(975667411));
                this.DialogResult = DialogResult.Cancel;
            }

            DBRes.Fill(dsParam, TextCatalog.Get(975667651), TextCatalog.Get(975672970));
            if (dsParam.Tables[TextCatalog.Get(975672970)].Rows.Count > 1)
            {
                MessageBox.Show(this, TextCatalog.Get(975667942));
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string strMsgErr = string.Empty;
            // Every check runs, so the user sees all missing or wrong fields in one message.
            if (NULL.Contains(lukWarehouseName.EditValue)) strMsgErr += TextCatalog.Get(975667971);
            if (DefaultSettings.is_OF_DB && NULL.Contains(lukBranchCode.EditValue)) strMsgErr += TextCatalog.Get(975668050);
            if (NULL.Contains(lukUsers.EditValue)) strMsgErr += TextCatalog.Get(975670419);
            if (txtPINCode.Text == string.Empty) strMsgErr += lukUsers.Text + TextCatalog.Get(975670494);
            // The PIN check runs only with a user chosen and a PIN typed. It compares the stored
            // column text exactly with getHashSha256 of the typed PIN.
            if (!NULL.Contains(lukUsers.EditValue) && txtPINCode.Text != string.Empty)
                if (lukUsers.GetColumnValue(TextCatalog.Get(975670285)).ToString() != getHashSha256(txtPINCode.Text)) strMsgErr += lukUsers.Text + TextCatalog.Get(975670329);
            if (strMsgErr != string.Empty) SetOrShowErrMsg(strMsgErr);
            else ShowLoading(new FLoadingForm.TheProcess(btnSaveClick), new FLoadingForm.TheActionIfSucceed(btnSaveSucceedClick), TextCatalog.Get(975670380));
        }

        private void btnSaveClick()
        {
            // Stays -1 when the database is not OF or no branch code is selected.
            int designed_warehouse_id_local = -1;
            if (DefaultSettings.is_OF_DB && !NULL.Contains(lukBranchCode.EditValue))
                designed_warehouse_id_local = Convert.ToInt32(lukBranchCode.EditValue);

            branch_code = AlreRenStaffs.CreateBranchOnLocal(
                Conn, 
                Convert.ToInt32(lukWarehouseName.EditValue), 
                com_hdd_id.ToString(), 
                Convert.ToInt32(lukWarehouses.EditValue), 
                designed_warehouse_id_local);

            // An empty branch_code from the local create skips all remote steps.
            if (branch_code != string.Empty)
            {
                AlreRenStaffs.SendBranchToOrion(Convert.ToInt32(lukWarehouseName.EditValue), this.Conn.Database, 
                    branch_code, PluginInterface.FormPlugin.com_hdd_id.ToString(), 
                    lukWarehouseName.GetColumnValue(TextCatalog.Get(975669261)).ToString(), 
                    Convert.ToInt32(lukWarehouses.EditValue), false);

                // Accounts are re-added only when the delete returns true.
                if (AlreRenStaffs.DeleteBranchAccsFromOrion(branch_code, this.Conn.Database))
                {
                    // The query is built by placing branch_code between two catalog strings.
                    CalleLioActivateForSuulgats.DBRes.Fill(dsParam, TextCatalog.Get(975669305) + branch_code + TextCatalog.Get(975669518), TextCatalog.Get(975669558));
                    foreach (DataRow dr in dsParam.Tables[TextCatalog.Get(975669558)].Rows)
                    {
                        if (!AlreRenStaffs.AddBranchAccToOrion(
                            dr[TextCatalog.Get(975673022)].ToString(),
                            dr[TextCatalog.Get(975673046)].ToString(),
                            dr[TextCatalog.Get(975673025)].ToString(),
                            dr[TextCatalog.Get(975673087)].ToString(), 
                            Convert.ToBoolean(dr[TextCatalog.Get(975669546)]), branch_code, this.Conn.Database))
                        {
                            // Stops at the first failed add, so later rows are not sent and
                            // earlier ones stay added.
                            break;
                        }
                    }
                }
            }
        }

        private void btnSaveSucceedClick()
        {
            // IsDBChanged is set before the OK result closes the form.
            IsDBChanged = true;
            this.DialogResult = DialogResult.OK;
        }
    }
}
