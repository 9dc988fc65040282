/*
 * Runs a WinForms dialog that creates or edits one merchant record, lists its branches and a set
 * of attendee accounts, and pushes the merchant to a remote service through AlreRenStaffs calls.
 * On Shown it fills the lookups, loads the saved merchant (or defaults for a new one), loads both
 * grids and then fetches cities, whose selection in turn loads districts. Saving runs Save_Check
 * and then Save_Process, which either registers the merchant remotely and stores the returned ids,
 * or updates the local row inside a transaction. All lookup and grid tables live in one DataSet,
 * __ds, under names held in string fields. i_ID (-1 while new) picks insert or update and keys
 * every branch query.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using PluginInterface;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Net.Mail;
using System.Threading;

namespace AlroVik
{
    public partial class CalleLioMerchantManage : FormPlugin
    {
        /// <summary>
        /// True only while the form was opened for a new merchant; Save_DB uses it to reset i_ID to
        /// -1 when the insert fails, so a retried save inserts again instead of updating.
        /// </summary>
        bool addNew = false;
        /// <summary>
        /// Set by the edit handlers once loading is over, and set up front for a new merchant.
        /// </summary>
        bool beenModified = false;
        IContainer components;

        DevExpress.XtraEditors.LabelControl labelControl27;
        DevExpress.XtraEditors.TextEdit te_code;
        Panel panel2;
        DevExpress.XtraEditors.SimpleButton cancelBtn;
        DevExpress.XtraEditors.SimpleButton saveBtn;
        DevExpress.XtraEditors.LabelControl labelControl1;
        DevExpress.XtraEditors.LabelControl labelControl3;
        DevExpress.XtraEditors.LabelControl labelControl5;
        DevExpress.XtraEditors.TextEdit te_phone;
        DevExpress.XtraEditors.TextEdit te_name;
        DevExpress.XtraEditors.LabelControl labelControl7;
        DevExpress.XtraEditors.LabelControl labelControl8;
        DevExpress.XtraEditors.LabelControl labelControl19;
        DevExpress.XtraEditors.TextEdit te_register_no;
        DevExpress.XtraEditors.LookUpEdit le_type;
        DevExpress.XtraEditors.LabelControl labelControl20;
        DevExpress.XtraEditors.LookUpEdit le_district_code;
        DevExpress.XtraEditors.LookUpEdit le_city;
        DevExpress.XtraEditors.TextEdit te_lastname;
        DevExpress.XtraEditors.LabelControl labelControl21;
        DevExpress.XtraEditors.LabelControl labelControl22;
        DevExpress.XtraEditors.TextEdit te_email;
        DevExpress.XtraEditors.LabelControl labelControl23;
        DevExpress.XtraEditors.TextEdit te_merchant_id;
        DevExpress.XtraEditors.LabelControl labelControl24;
        DevExpress.XtraEditors.TextEdit te_vendor_id;
        DevExpress.XtraEditors.MemoEdit me_address;
        DevExpress.XtraGrid.GridControl gc_branch;
        DevExpress.XtraGrid.Views.Grid.GridView gv_branch;
        DevExpress.XtraGrid.Columns.GridColumn gc_branch_code;
        DevExpress.XtraGrid.Columns.GridColumn gc_branch_name;
        DevExpress.XtraGrid.Columns.GridColumn gc_branch_vendor_id;
        DevExpress.XtraEditors.LabelControl labelControl26;
        DevExpress.XtraEditors.SimpleButton addBranchBtn;
        DevExpress.XtraEditors.SimpleButton editBranchBtn;
        DevExpress.XtraEditors.SimpleButton delBranchBtn;
        ContextMenuStrip cms_branch;
        ToolStripMenuItem miEditBranch;
        ToolStripMenuItem miDelBranch;
        Panel s1_panel_1;
        Splitter splitter1;
        DevExpress.XtraGrid.GridControl gc_account;
        DevExpress.XtraGrid.Views.Grid.GridView gv_account;
        DevExpress.XtraGrid.Columns.GridColumn gc_account_bank;
        DevExpress.XtraGrid.Columns.GridColumn gc_account_name;
        DevExpress.XtraGrid.Columns.GridColumn gc_account_number;
        DevExpress.XtraEditors.LabelControl labelControl17;
        DevExpress.XtraEditors.TextEdit te_business_name;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        DevExpress.XtraEditors.SimpleButton btn_send_to_orion_merchant;
        DevExpress.XtraEditors.LabelControl labelControl18;
        DevExpress.XtraEditors.LookUpEdit le_mcc;
        DevExpress.XtraGrid.Columns.GridColumn gc_account_status;
        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ri_checkEdit;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        Panel s2_panel_1;
        Panel s2_panel_2;
        DevExpress.XtraEditors.LabelControl labelControl15;
        DevExpress.XtraGrid.GridControl gc_account1;
        DevExpress.XtraGrid.Views.Grid.GridView gv_account1;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        Panel panel1;
        SimpleButton delAccountBtn;
        SimpleButton editAccountBtn;
        SimpleButton addAccountBtn;
        Panel s1_panel_2;
        Panel s2_panel1_1;
        DevExpress.XtraEditors.LabelControl labelControl16;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        DevExpress.XtraEditors.LabelControl labelControl25;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ri_checkEdit1;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        /// <summary>
        /// Shared store for every table the form binds: type and MCC lookups, the city and district
        /// lists, the branch grid, the branch POS accounts and the attendee accounts, each under
        /// its own table name.
        /// </summary>
        DataSet __ds = new DataSet();
        /// <summary>
        /// -1 means a merchant not yet saved; the caller sets a saved merchant's id before showing
        /// the form, and Save_DB replaces -1 with the new identity after a successful insert.
        /// </summary>
        public int i_ID = -1;
        string city_name = "city_list";
        string district_name = "district_list";
        string mcc_name = "mcc_list";
        /// <summary>
        /// Reset in the Shown handler; the same instant is written as created_at, handed to branch
        /// dialogs and used as the key for the cleanup delete when the form closes without OK.
        /// </summary>
        DateTime systemdate = DateTime.Now;
        /// <summary>
        /// Hold the saved merchant's city and district codes until the remote lookups have loaded;
        /// the lookups can only select a value once their data source contains it.
        /// </summary>
        string current_city_code = string.Empty;
        string current_district_code = string.Empty;
        string branch_table = "t_e_sales_merchant_branches";
        string merchant_table = "t_e_sales_merchants";
        string account_table = "t_e_sales_merchant_accounts";

        /// <summary>
        /// Both grids share one cell-style handler and one key handler, so copy and Escape behave
        /// the same in the branch grid and the attendee account grid.
        /// </summary>
        public CalleLioMerchantManage()
        {
            InitializeComponent();
            this.saveBtn.Image = (System.Drawing.Image)_static.rm.GetObject("Button");
            this.gv_branch.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gv_branch.KeyDown += new System.Windows.Forms.KeyEventHandler(gridView_KeyDown);

            this.gv_account1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gv_account1.KeyDown += new System.Windows.Forms.KeyEventHandler(gridView_KeyDown);
        }

        /// <summary>
        /// A selected cell is painted blue on white. Otherwise, when the row has a non-null
        /// isSlotted value that converts to true, only the row_number column turns light green;
        /// rows without the field keep the default look.
        /// </summary>
        void gridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView gvsender = sender as GridView;
            if (gvsender.IsCellSelected(e.RowHandle, e.Column))
            {
                e.Appearance.BackColor = Color.Blue;
                e.Appearance.ForeColor = Color.White;
            }
            else if (!NULL.Contains(gvsender.GetRowCellValue(e.RowHandle, "isSlotted")))
            {
                if (Convert.ToBoolean(gvsender.GetRowCellValue(e.RowHandle, "isSlotted")) && e.Column.FieldName == "row_number")
                {
                    e.Appearance.BackColor = Color.LightGreen;
                }
            }
        }

        /// <summary>
        /// Builds clipboard text from the selected cells: cells of one row are joined by tabs and
        /// rows by carriage returns, with no leading or trailing separator. Example: cells A and B
        /// selected in one row and C in the next give "A\tB\rC". With nothing selected it returns
        /// an empty string.
        /// </summary>
        string CopyData(DevExpress.XtraGrid.Views.Grid.GridView inGridView)
        {
            string rowData;
            int some;
            string pretext;
            int row;

            string sCol = "\t";
            string sRow = "\r";
            rowData = string.Empty;

            for (some = 0; some < inGridView.SelectedRowsCount; some++)
            {
                row = inGridView.GetSelectedRows()[some];
                pretext = string.Empty;

                foreach (DevExpress.XtraGrid.Columns.GridColumn column in inGridView.GetSelectedCells(row))
                {
                    // GetRowCellDisplayText copies the formatted text the user sees, not the raw
                    // cell value.
                    pretext += (pretext != string.Empty ? sCol : string.Empty) + inGridView.GetRowCellDisplayText(row, column);
                }

                rowData += (rowData != string.Empty ? sRow : string.Empty) + pretext;
            }

            return rowData;
        }

        /// <summary>
        /// Escape cancels the whole dialog from either grid. Ctrl+C and Ctrl+Insert copy the
        /// selected cells, but only while no cell editor is open, so copying inside an editor is
        /// left to the editor.
        /// </summary>
        void gridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            DevExpress.XtraGrid.Views.Grid.GridView VsenderTemp = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.Control) //when Control key is pressed
            {
                if (e.KeyCode == System.Windows.Forms.Keys.C || e.KeyCode == System.Windows.Forms.Keys.Insert) //when Control+C
                {
                    if (VsenderTemp.IsEditing == false)
                    {
                        Clipboard.SetDataObject(this.CopyData(VsenderTemp));
                        // Marking the key handled stops the grid's own copy handling from also
                        // running.
                        e.Handled = true;
                    }
                }
            }
        }

        private void Main_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The order matters: the lookup sources are set first, then the saved or default values,
        /// then the grids, and the city lookup last, because the city selection starts the district
        /// load and needs current_district_code already filled in.
        /// </summary>
        private void CalleLioMerchantManage_Shown(object sender, EventArgs e)
        {
            systemdate = DateTime.Now;

            DataTable mt = new DataTable();
            mt.Columns.Add("value", typeof(string));
            mt.Columns.Add("title", typeof(string));

            // The stored type values "individual" and "company" are the keys that Save_Check,
            // le_type_EditValueChanged and Save_ToAlreRenService compare against.
            mt.Rows.Add(new object[] { "individual", "Хувь хүн" });
            mt.Rows.Add(new object[] { "company", "Аж ахуйн нэгж" });

            le_type.Properties.DataSource = mt;
            le_type.EditValue = "individual";

            // Each MCC row becomes a value of the first six characters of sale_mcc and a title of
            // the MCC name plus the first four characters left-padded with zeros and a label taken
            // from the last two. Example: "123402" gives value "123402" and a title ending "[1234
            // - RETAIL]". A suffix other than 00, 01 or 02 matches no CASE branch, so that part of
            // the title is NULL.
            DBRes.Fill(__ds, string.Format("SELECT DISTINCT LEFT(sale_mcc,6) AS value, mcc_name + ' [' + REPLICATE('0',4 - LEN(LEFT(sale_mcc,4))) + LEFT(sale_mcc,4) + ' - ' + (CASE RIGHT(sale_mcc,2) WHEN '00' THEN 'GENERAL' WHEN '01' THEN 'WHOLESALE' WHEN '02' THEN 'RETAIL' END) + ']' AS title FROM t_e_mcc WHERE sale_mcc IS NOT NULL AND sale_mcc <> '' ORDER BY title"), mcc_name);

            le_mcc.Properties.DataSource = __ds.Tables[mcc_name];

            if (i_ID == -1) //шинээр хийж байгаа бол
            {
                Text = "Merchant Нэмэх";
                addNew = true;
                beenModified = true;

                // A new merchant takes its register number, title and phone from the MCC row named
                // by the first t_e_config row; at least one such row must exist, because Rows[0]
                // is read directly.
                DBRes.Fill(__ds, "SELECT * FROM [t_e_mcc] WHERE [mcc_id] = (SELECT TOP (1) [mcc_id] FROM [t_e_config])", "get_active_mcc_code");

                te_register_no.EditValue = __ds.Tables["get_active_mcc_code"].Rows[0]["mcc_code"];
                // A register number longer than seven characters switches the type to company,
                // which is the pairing Save_Check accepts for ten-character numbers.
                if (te_register_no.Text.Length > 7)
                {
                    le_type.EditValue = "company";
                }

                te_name.EditValue = __ds.Tables["get_active_mcc_code"].Rows[0]["title"];
                te_business_name.EditValue = te_name.EditValue;
                te_phone.EditValue = __ds.Tables["get_active_mcc_code"].Rows[0]["phone"];
                // The first MCC option is chosen by default, so the MCC query must return at least
                // one row for a new merchant.
                le_mcc.EditValue = __ds.Tables[mcc_name].Rows[0]["value"];

                if (te_register_no.Text.Length == 7)
                {
                    te_code.EditValue = te_register_no.Text + "0001";
                }

                // Takes the last eight characters of the register number. Example: "AB12345678"
                // gives code "12345678".
                if (te_register_no.Text.Length > 7)
                {
                    te_code.EditValue = te_register_no.Text.Substring(te_register_no.Text.Length - 8, 8);
                }

                // When neither rule produced a code, the phone number is used instead.
                if (te_code.Text.Trim() == string.Empty)
                {
                    te_code.EditValue = te_phone.Text.Trim();
                }
            }
            else
            {
                Text = "Merchant Засах";

                // The loaded row reuses the same DataSet table name as the new-merchant path; only
                // one of the two queries runs per showing.
                DBRes.Fill(__ds, "SELECT * FROM [t_e_sales_merchants] WHERE fk_t_e_sales_merchants_departed = " + i_ID.ToString(), "get_active_mcc_code");

                DataRow dr = __ds.Tables["get_active_mcc_code"].Rows[0];

                te_code.EditValue = dr["code"];
                le_type.EditValue = dr["type"];
                te_register_no.EditValue = dr["register_number"];
                te_name.EditValue = dr["title"];
                te_lastname.EditValue = dr["owner_last_name"];
                te_phone.EditValue = dr["phone"];
                te_email.EditValue = dr["email"];
                // City and district are kept as plain codes for now; they are applied in
                // Load_CityProvinces_Completed and le_city_EditValueChanged once the lookups have
                // data.
                current_city_code = dr["city"].ToString();
                current_district_code = dr["district"].ToString();
                te_business_name.EditValue = dr["business_name"];
                me_address.EditValue = dr["address"];
                le_mcc.EditValue = dr["mcc_code"];
                te_merchant_id.EditValue = dr["merchant_id"];
                te_vendor_id.EditValue = dr["vendor_id"];
            }

            refreshBranchAttendee_GridView();
            refreshBranch_GridView();

            // In read-only mode saving and adding or deleting branches are turned off, both
            // through the buttons and through the context menu item.
            if (!(isEditable))
            {
                saveBtn.Enabled = false;
                addBranchBtn.Enabled = false;
                delBranchBtn.Enabled = false;
                miDelBranch.Enabled = false;
            }

            // The city and district tables start empty and are filled later; Shown runs once per
            // form, and adding a second table with the same name to __ds would throw.
            DataTable dt1 = new DataTable(city_name);
            dt1.Columns.Add("value", typeof(string));
            dt1.Columns.Add("title", typeof(string));
            __ds.Tables.Add(dt1);
            le_city.Properties.DataSource = __ds.Tables[city_name];

            DataTable dt2 = new DataTable(district_name);
            dt2.Columns.Add("value", typeof(string));
            dt2.Columns.Add("title", typeof(string));
            __ds.Tables.Add(dt2);
            le_district_code.Properties.DataSource = __ds.Tables[district_name];

            // The city load runs through ShowLoading with a completion step that selects a city
            // and an error step that cancels the dialog.
            ShowLoading(Load_CityProvinces, Load_CityProvinces_Completed, Load_CityProvinces_Error);
            // From here on, edits in the tracked fields mark the form as modified.
            isLoading = false;
        }

        /// <summary>
        /// When the dialog closes any way other than OK, rows with mismatch_status NOT_FOUND
        /// stamped with this session's systemdate and the current user are deleted; any error from
        /// the delete is swallowed so closing always completes.
        /// </summary>
        private void Main_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                SqlCommand cmd = new SqlCommand("DELETE FROM t_jengine_mismatched_bank_account_summaries WHERE [mismatch_status] = 'NOT_FOUND' AND [verified_at] = @verified_at AND [employee_id] = @employee_id", Conn);
                cmd.Parameters.Add("@verified_at", SqlDbType.DateTime).Value = systemdate;
                cmd.Parameters.Add("@employee_id", SqlDbType.Int).Value = FormPlugin.UserID;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The last-name label and box are shown only for a company. The visibility is updated even
        /// while loading, so the initial type lays out the fields correctly; only the modified flag
        /// waits for loading to finish.
        /// </summary>
        void le_type_EditValueChanged(object sender, EventArgs e)
        {
            if (((string)le_type.EditValue) == "individual")
            {
                labelControl21.Visible = false;
                te_lastname.Visible = false;
            }
            else
            {
                labelControl21.Visible = true;
                te_lastname.Visible = true;
            }

            if (isLoading)
            {
                return;
            }

            beenModified = true;
        }

        /// <summary>
        /// Selecting a city loads its districts from the remote service into the district table,
        /// which the district lookup is already bound to. A null or empty selection does nothing,
        /// and a null result leaves the previous district list in place.
        /// </summary>
        void le_city_EditValueChanged(object sender, EventArgs e)
        {
            if (NULL.Contains(le_city.EditValue))
            {
                return;
            }

            List<AlreRen_DistrictSoum> cityprovince = null;

            ShowLoading(() =>
            {
                cityprovince = AlreRenStaffs.AlreRenGetDistrictSoum((string)le_city.EditValue, false);
            }, () =>
            {
                if (cityprovince == null)
                {
                    return;
                }

                // The old districts are cleared before the new ones are added, so districts of the
                // previous city never remain selectable.
                __ds.Tables[district_name].Clear();

                foreach (var x in cityprovince)
                {
                    __ds.Tables[district_name].Rows.Add(new object[] { x.code, x.name });
                }
                le_district_code.EditValue = current_district_code; // a saved merchant's district, once; another city starts empty
                current_district_code = string.Empty;
            });
        }

        /// <summary>
        /// Validation runs first and stops the save on any error. DialogResult is set to OK only
        /// when Save_Process reported success, which closes the dialog and skips the cleanup in the
        /// FormClosed handler.
        /// </summary>
        void saveBtn_Click(object sender, EventArgs e)
        {
            if (!(Save_Check()))
            {
                return;
            }

            bool isSaved = false;

            ShowLoading(() => { isSaved = Save_Process(); }, Save_Completed, "Хадгалж байна...");

            if (isSaved)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first, shows it
        /// through SetOrShowErrMsg and returns false; returns true only when no check added text.
        /// </summary>
        bool Save_Check()
        {
            string error = string.Empty;

            if (te_code.Text.Trim() == string.Empty)
            {
                error += "Кодоо оруулна уу. \n";
            }

            // Despite its name, this flag ends up false only for a valid ten-character register
            // number; every other length, and an invalid ten-character number, leaves it true.
            bool isOrganizationMerchant = true;

            // A register number shorter than seven characters is rejected; exactly seven must be
            // all digits; ten characters must pass CheckRegno after ConvertAsciiToUnicode; any
            // other length is rejected.
            if (te_register_no.Text.Trim().Length < 7)
            {
                error += "Регистерээ дутуу байна. \n";
            }
            else if (te_register_no.Text.Trim().Length == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    char c = te_register_no.Text.Trim()[i];
                    if (c < '0' || c > '9')
                    {
                        error += "Цахим баримт хөтлөгч тохиргоо дээрх mcc-ээс бусад Регистер дундаа үсэггүй бүтэн тоо байх ёстой. \n";
                        break;
                    }
                }
                isOrganizationMerchant = true;
            }
            else if (te_register_no.Text.Trim().Length == 10)
            {
                if (!(CheckRegno(ConvertAsciiToUnicode(te_register_no.Text.Trim()))))
                {
                    error += "Регистерын дугаар буруу байна. \n";
                }
                else
                {
                    isOrganizationMerchant = false;
                }
            }
            else
            {
                error += "Цахим баримт хөтлөгч тохиргоо дээрх mcc-ээс бусад Регистер дундаа үсэггүй бүтэн тоо байх ёстой. \n";
            }

            // The type must match the register form: seven digits pair with "individual", a valid
            // ten-character number pairs with "company". Example: "1234567" with type company sets
            // the flag to true and so adds the mismatch error, while the same number with type
            // individual passes.
            if (((string)le_type.EditValue) == "individual" && !isOrganizationMerchant || ((string)le_type.EditValue) == "company" && isOrganizationMerchant)
            {
                error += "Терминал (Merchant)-ын төрөл болон регистерын дугаар тохирохгүй байна. \n";
            }

            if (te_name.Text.Trim() == string.Empty)
            {
                error += "Нэрийг бөглөнө үү. \n";
            }

            if (te_name.Text.Trim().Length > 50)
            {
                error += "Нэрийн хэмжээ их байна. \n";
            }

            if (te_phone.Text.Trim().Length < 8)
            {
                error += "Дугаараа зөв бүтэн оруулна уу. \n";
            }

            if (NULL.Contains(le_city.EditValue))
            {
                error += "Хот, Аймаг талбарыг зөв оруулна уу. \n";
            }

            if (NULL.Contains(le_district_code.EditValue))
            {
                error += "Дүүрэг талбарыг зөв оруулна уу. \n";
            }

            if (me_address.Text.Trim() == string.Empty)
            {
                error += "Хаяг оруулна уу. \n";
            }

            if (te_email.Text.Trim() == string.Empty)
            {
                error += "И-мэйл оруулна уу. \n";
            }

            // The merchant code must be exactly eight characters, counted on the untrimmed text.
            if (te_code.Text.Length != 8)
            {
                error += "Кодын урт нь 8 тэмдэгт байх ёстой. (Жишээ MC### эсвэл 00###### эсвэл 111#-####) \n";
            }

            // Only a new merchant is checked against existing rows with the same register number;
            // an edited merchant is never compared with others here.
            if (i_ID == -1)
            {
                DBRes.AddParam(new SqlParameter("@register_number", SqlDbType.NVarChar, 50)).Value = te_register_no.Text;

                DBRes.Fill(__ds, "SELECT [code] FROM t_e_sales_merchants WHERE [register_number] = @register_number", "010452.1");

                if (__ds.Tables["010452.1"].Rows.Count > 0)
                {
                    error += "Давхардсан код байна. \n";
                }
                else if (te_register_no.Text == "111111" || te_register_no.Text == "222222" || te_register_no.Text == "333333" || te_register_no.Text == "444444" || te_register_no.Text == "555555")
                {
                    error += "Дан тоон жишээлэг МС кодтой байх ёссгүй. (МС111, МС222, МС333, МС444, МС555) \n";
                }
            }

            // All messages are joined with newlines and shown together.
            if (error != string.Empty)
            {
                SetOrShowErrMsg(error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts or updates the merchant row using the given transaction, which may be null. On
        /// an SqlException it resets i_ID for a new merchant, rolls back the transaction if there
        /// is one, ignores any rollback failure, shows the error and returns false; other exception
        /// types are not caught here.
        /// </summary>
        bool Save_DB(SqlTransaction tr)
        {
            SqlCommand cmd = new SqlCommand(string.Empty, Conn);
            cmd.Transaction = tr;

            if (i_ID == -1)
            {
                // The batch inserts the row with status ACTIVE and then returns the new identity,
                // which ExecuteScalar reads and stores in i_ID so the next save takes the UPDATE
                // path and branch dialogs receive the real id.
                cmd.CommandText = "INSERT INTO t_e_sales_merchants([code], [type], [register_number], [company_name], [owner_last_name], [phone], [email], [city], [district], [business_name], [address], [status], [mcc_code], [merchant_id], [vendor_id], [created_at]) VALUES(@code, @type, @register_number, @company_name, @owner_last_name, @phone, @email, @city, @district, @business_name, @address, 'ACTIVE', @mcc_code, @merchant_id, @vendor_id, @created_at); SELECT CAST(SCOPE_IDENTITY() AS INT) ";
                // created_at is written only on insert, so an update keeps the original creation
                // time.
                cmd.Parameters.Add("@created_at", SqlDbType.DateTime).Value = systemdate;
            }
            else
            {
                cmd.CommandText = "UPDATE t_e_sales_merchants SET [code] = @code, [type] = @type, [register_number] = @register_number, [company_name] = @company_name, [owner_last_name] = @owner_last_name, [phone] = @phone, [email] = @email, [city] = @city, [district] = @district, [business_name] = @business_name, [address] = @address, [mcc_code] = @mcc_code, [merchant_id] = @merchant_id, [vendor_id] = @vendor_id WHERE [id] = " + i_ID.ToString();
            }

            // Text fields are trimmed, and name and address fields pass through
            // ConvertAsciiToUnicode, the same conversion used for the remote service, so both
            // sides receive the same text.
            cmd.Parameters.Add("@code", SqlDbType.NVarChar, 50).Value = te_code.Text.Trim();
            cmd.Parameters.Add("@type", SqlDbType.NVarChar, 50).Value = le_type.EditValue;
            cmd.Parameters.Add("@register_number", SqlDbType.NVarChar, 50).Value = ConvertAsciiToUnicode(te_register_no.Text.Trim());
            cmd.Parameters.Add("@company_name", SqlDbType.NVarChar, 50).Value = ConvertAsciiToUnicode(te_name.Text.Trim());

            // Optional fields that are blank are stored as database NULL rather than as empty
            // strings.
            if (te_lastname.Text.Trim() != string.Empty)
            {
                cmd.Parameters.Add("@owner_last_name", SqlDbType.NVarChar, 50).Value = ConvertAsciiToUnicode(te_lastname.Text.Trim());
            }
            else
            {
                cmd.Parameters.Add("@owner_last_name", SqlDbType.NVarChar, 50).Value = DBNull.Value;
            }

            cmd.Parameters.Add("@phone", SqlDbType.NVarChar, 50).Value = te_phone.Text.Trim();
            cmd.Parameters.Add("@email", SqlDbType.NVarChar, 200).Value = te_email.Text.Trim();
            cmd.Parameters.Add("@city", SqlDbType.NVarChar, 50).Value = le_city.EditValue;
            cmd.Parameters.Add("@district", SqlDbType.NVarChar, 50).Value = le_district_code.EditValue;
            cmd.Parameters.Add("@business_name", SqlDbType.NVarChar, 50).Value = ConvertAsciiToUnicode(te_business_name.Text.Trim());
            cmd.Parameters.Add("@address", SqlDbType.NVarChar, 500).Value = ConvertAsciiToUnicode(me_address.Text.Trim());
            cmd.Parameters.Add("@mcc_code", SqlDbType.NVarChar, 50).Value = le_mcc.EditValue;

            // Merchant and vendor ids are filled only by Save_ToAlreRenService; until then they
            // are saved as NULL.
            if (te_merchant_id.Text.Trim() != string.Empty)
            {
                cmd.Parameters.Add("@merchant_id", SqlDbType.NVarChar, 50).Value = te_merchant_id.Text.Trim();
            }
            else
            {
                cmd.Parameters.Add("@merchant_id", SqlDbType.NVarChar, 50).Value = DBNull.Value;
            }

            if (te_vendor_id.Text.Trim() != string.Empty)
            {
                cmd.Parameters.Add("@vendor_id", SqlDbType.NVarChar, 50).Value = te_vendor_id.Text.Trim();
            }
            else
            {
                cmd.Parameters.Add("@vendor_id", SqlDbType.NVarChar, 50).Value = DBNull.Value;
            }

            cmd.Parameters.Add("@employee_id", SqlDbType.Int).Value = FormPlugin.UserID;

            try
            {
                if (i_ID == -1)
                {
                    i_ID = Convert.ToInt32(cmd.ExecuteScalar());
                }
                else
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                if (addNew == true)
                {
                    i_ID = -1;
                }

                if (tr != null)
                {
                    try
                    {
                        tr.Rollback();
                    }
                    catch
                    {
                    }
                }

                // The command is disposed on both the failure and the success path.
                cmd.Parameters.Clear();
                cmd.Dispose();

                SetOrShowErrMsg("Алдаа гарлаа. " + ex.Message);

                return false;
            }

            cmd.Parameters.Clear();
            cmd.Dispose();

            return true;
        }

        /// <summary>
        /// Registers the merchant with the remote service and then writes the local row with the
        /// returned ids. A token is requested only when none is cached. The remote merchant is
        /// created before the local row is written, and that write uses no transaction.
        /// </summary>
        bool Save_ToAlreRenService()
        {
            if (AlreRenStaffs.AlreRen_Token == null)
            {
                if (!(AlreRenStaffs.AlreRen_Get_Token(te_code.Text.Trim(), false)))
                {
                    return false;
                }
            }

            AlreRen_Merchant_Class merchant = new AlreRen_Merchant_Class();
            // For an individual, the first name, last name, owner names and display name all come
            // from the single name field.
            merchant.type = ((string)le_type.EditValue) == "individual" ? "person" : "company"; // the service's person/ and company/
            merchant.register_number = ConvertAsciiToUnicode(te_register_no.Text.Trim());
            merchant.company_name = ConvertAsciiToUnicode(te_name.Text.Trim());
            merchant.owner_first_name = ConvertAsciiToUnicode(te_name.Text.Trim());
            merchant.owner_last_name = ConvertAsciiToUnicode(te_name.Text.Trim());
            merchant.name = ConvertAsciiToUnicode(te_name.Text.Trim());

            // Only a company sends a first name, the separate last name and a business name.
            if (((string)le_type.EditValue) == "company")
            {
                merchant.first_name = ConvertAsciiToUnicode(te_name.Text.Trim());
                merchant.last_name = ConvertAsciiToUnicode(te_lastname.Text.Trim());
                merchant.business_name = ConvertAsciiToUnicode(te_name.Text.Trim());
            }

            merchant.city = (string)le_city.EditValue;
            merchant.district = (string)le_district_code.EditValue;
            merchant.address = ConvertAsciiToUnicode(me_address.Text.Trim());
            merchant.phone = te_phone.Text.Trim();
            merchant.email = te_email.Text.Trim();
            merchant.mcc_code = ((string)le_mcc.EditValue);

            AlreRen_Merchant_Class returnMerchant = null;

            if (!(AlreRenStaffs.AlreRenCreateMerchant(merchant, out returnMerchant, false)))
            {
                return false;
            }

            // A successful call without a returned merchant also counts as a failure, so the local
            // row is never written without ids.
            if (returnMerchant == null)
            {
                return false;
            }

            // The ids go into the read-only fields first because Save_DB reads them from these
            // controls.
            te_merchant_id.EditValue = returnMerchant.id;
            te_vendor_id.EditValue = returnMerchant.vendor_id;

            if (!(Save_DB(null)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A merchant without an AlreRen id is registered there first, and Save_ToAlreRenService
        /// then saves it; one that has its ids is saved in a transaction (Save_DB rolls it back on
        /// error).
        /// </summary>
        bool Save_Process()
        {
            if (te_merchant_id.Text.Trim() == string.Empty)
            {
                return Save_ToAlreRenService();
            }

            // Commit is reached only when Save_DB succeeded; a failing Save_DB has already rolled
            // the transaction back, so it is neither committed nor rolled back again here.
            SqlTransaction tr = StartTransactionWithConnCheck(Conn, true, true);

            if (!(Save_DB(tr)))
            {
                return false;
            }

            tr.Commit();

            return true;
        }

        /// <summary>
        /// Lets the caller know the database changed, so its own lists can refresh.
        /// </summary>
        void Save_Completed()
        {
            IsDBChanged = true;
        }

        /// <summary>
        /// Sends every branch in the branch table to the remote side one at a time and stops at the
        /// first failure, so the branches after it are not sent. After each successful send it
        /// pauses 200 ms; five branches add one second. Each row's status must convert to a
        /// boolean.
        /// </summary>
        bool Save_BranchOrionService()
        {
            foreach (DataRow b in __ds.Tables[branch_table].Rows)
            {
                if (!(AlreRenStaffs.SendBranchToOrion(i_ID, Conn.Database, b["code"].ToString(), b["vendor_id"].ToString(), b["name"].ToString(), b["store_point"], Convert.ToBoolean(b["status"]))))
                {
                    return false;
                }

                System.Threading.Thread.Sleep(200);
            }

            return true;
        }

        /// <summary>
        /// Reloads the current merchant's branches and restores the focused row by position,
        /// clamped to the last row. Example: row 5 focused and three rows after the reload gives
        /// focus on row 2. A merchant not yet saved passes NULL, which the equality test matches
        /// against no rows, so the grid is empty.
        /// </summary>
        void refreshBranch_GridView()
        {
            int has_selected = gv_branch.FocusedRowHandle;

            if (i_ID > -1)
                DBRes.AddParam(new SqlParameter("@t_e_sales_merchant_id", SqlDbType.Int)).Value = i_ID;
            else
                DBRes.AddParam(new SqlParameter("@t_e_sales_merchant_id", SqlDbType.Int)).Value = DBNull.Value;

            DBRes.AddParam(new SqlParameter("@systemdate", SqlDbType.DateTime)).Value = systemdate;
            DBRes.AddParam(new SqlParameter("@employee_id", SqlDbType.Int)).Value = FormPlugin.UserID;

            // Only the merchant id parameter appears in this query.
            DBRes.Fill(__ds, "SELECT * FROM " + branch_table + " WHERE fk_" + branch_table + "_departed = @t_e_sales_merchant_id", this.branch_table);

            // Rebinding the grid can move the focus, which raises FocusedRowChanged and reloads
            // the POS accounts on the right.
            gc_branch.DataSource = __ds.Tables[this.branch_table];

            if (has_selected >= 0)
            {
                if (gv_branch.RowCount > has_selected)
                {
                    gv_branch.FocusedRowHandle = has_selected;
                }
                else
                {
                    gv_branch.FocusedRowHandle = gv_branch.RowCount - 1;
                }
            }
        }

        /// <summary>
        /// Loads the POS accounts of the focused branch, ordered by number, into the right-hand
        /// grid, stored under the merchant_table key of __ds. With no focused row the exception is
        /// caught and the grid keeps its previous contents.
        /// </summary>
        void refreshMchntBranches_GridView()
        {
            string merchant_branch = string.Empty;

            try
            {
                merchant_branch = gv_branch.GetFocusedDataRow()["code"].ToString();
            }
            catch
            {
                return;
            }

            DBRes.AddParam(new SqlParameter("@merchant_branch", SqlDbType.NVarChar, 50)).Value = merchant_branch;

            DBRes.Fill(__ds, "SELECT * FROM t_e_store_pos_accounts WHERE [merchant_branch] = @merchant_branch ORDER BY [number]", this.merchant_table);

            gc_account.DataSource = __ds.Tables[this.merchant_table];
        }

        /// <summary>
        /// The double-click opens the editor only when _static._MouseCheck accepts the click on
        /// gv_branch.
        /// </summary>
        void gv_branch_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!_static._MouseCheck(e, gv_branch))
            {
                return;
            }

            editBranchBtn_Click(null, null);
        }

        /// <summary>
        /// Adding a branch needs at least one row in the attendee account grid. After an OK result
        /// the list is reloaded and focus moves to the new branch, found by the code the dialog
        /// returns.
        /// </summary>
        void addBranchBtn_Click(object sender, System.EventArgs e)
        {
            if (gv_account1.RowCount == 0)
            {
                System.Windows.Forms.MessageBox.Show(this, "Салбар хоосон байна. Эхлээд салбар оруулна уу.");
                return;
            }

            CalleLioBranchManage calleLioBranchManage = new CalleLioBranchManage();
            calleLioBranchManage.Conn = Conn;
            calleLioBranchManage.isEditable = isEditable;
            calleLioBranchManage.systemdate = systemdate;
            calleLioBranchManage.merchant_id = i_ID;
            calleLioBranchManage.Owner = this;

            if (calleLioBranchManage.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                IsDBChanged = true;
                refreshBranch_GridView();
                SetFocusNewRow_OnGrid(gv_branch, __ds.Tables[branch_table], calleLioBranchManage.branch_code, "code", true);
            }

            calleLioBranchManage.Dispose();
        }

        /// <summary>
        /// Opens the branch editor for the focused branch. The refresh is decided by the editor's
        /// IsDBChanged rather than its dialog result, so changes saved before the editor was
        /// cancelled still appear.
        /// </summary>
        void editBranchBtn_Click(object sender, System.EventArgs e)
        {
            string merchant_branch = string.Empty;

            try
            {
                merchant_branch = gv_branch.GetFocusedDataRow()["code"].ToString();
            }
            catch
            {
                return;
            }

            CalleLioBranchManage edit_account = new CalleLioBranchManage();
            edit_account.Conn = Conn;
            edit_account.branch_code = merchant_branch;
            edit_account.systemdate = systemdate;
            edit_account.merchant_id = i_ID;
            edit_account.isEditable = isEditable;
            edit_account.Owner = this;

            edit_account.ShowDialog();

            if (edit_account.IsDBChanged == true)
            {
                IsDBChanged = true;
                refreshBranch_GridView();
                refreshMchntBranches_GridView();
            }

            edit_account.Dispose();
        }

        /// <summary>
        /// A branch that already has a vendor id cannot be deleted. After confirmation it is
        /// deleted locally and then on the remote side, and the grid is refreshed only after the
        /// remote delete succeeds.
        /// </summary>
        void delBranchBtn_Click(object sender, System.EventArgs e)
        {
            string merchant_branch = string.Empty;

            try
            {
                merchant_branch = gv_branch.GetFocusedDataRow()["code"].ToString();
            }
            catch
            {
                return;
            }

            if (!NULL.Contains(gv_branch.GetFocusedDataRow()["vendor_id"]) && gv_branch.GetFocusedDataRow()["vendor_id"].ToString() != string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(this, "Миний харилцагч дээр илгээгдсэн тул устгах боломжгүй.");
                return;
            }

            if (System.Windows.Forms.MessageBox.Show(this, "Танд устгахдаа итгэлтэй байна уу?", "Анхааруулга", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            SqlCommand cmd = new SqlCommand("DELETE FROM t_e_sales_merchant_branches WHERE [code] = @code", Conn);
            cmd.Parameters.Add("@code", SqlDbType.NVarChar, 50).Value = merchant_branch;

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                FormPlugin.SetOrShowErrMsg("Алдаа гарлаа. " + ex.Message);
                cmd.Dispose();
                return;
            }

            IsDBChanged = true;

            // The focused row still describes the deleted branch here, because the grid has not
            // been reloaded; refreshing before this call would make it read a different row.
            if (!(AlreRenStaffs.DeleteBranchFromOrion(i_ID, gv_branch.GetFocusedDataRow()["code"].ToString(), Conn.Database)))
            {
                return;
            }

            refreshBranch_GridView();
        }

        /// <summary>
        /// The context menu serves both the branch grid and the POS account grid, but always acts
        /// on the focused branch.
        /// </summary>
        void miEdit_Click(object sender, System.EventArgs e)
        {
            editBranchBtn_Click(null, null);
        }

        void miDelete_Click(object sender, System.EventArgs e)
        {
            delBranchBtn_Click(null, null);
        }

        /// <summary>
        /// Each new focused branch reloads its accounts, which keeps the right-hand grid in step
        /// with the left one.
        /// </summary>
        void gv_branch_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            refreshMchntBranches_GridView();
        }

        void te_register_no_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            beenModified = true;
        }

        /// <summary>
        /// The business name follows every change of the name, but only after loading, so a loaded
        /// business name is kept as saved.
        /// </summary>
        void te_name_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            beenModified = true;
            te_business_name.EditValue = te_name.EditValue;
        }

        void te_code_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            beenModified = true;
        }

        /// <summary>
        /// Sends the merchant and then all branches to the remote side; the merchant must be saved
        /// locally and already have a remote merchant id. The success message appears only when the
        /// merchant and every branch were sent.
        /// </summary>
        void btn_send_to_orion_merchant_Click(object sender, EventArgs e)
        {
            if (i_ID == -1)
            {
                System.Windows.Forms.MessageBox.Show(this, "Терминал (Merchant)-ыг эхлээд хадгална уу.");
                return;
            }

            if (te_merchant_id.Text.Trim() == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(this, "AlreRen Терминал (Merchant) ID-г эхлээд үүсгэнэ үү.");
                return;
            }

            if (!(AlreRenStaffs.SendMerchantToOrion(i_ID, Conn.Database, te_code.Text.Trim(), (string)le_type.EditValue, ConvertAsciiToUnicode(te_register_no.Text.Trim()), ConvertAsciiToUnicode(te_name.Text.Trim()), ConvertAsciiToUnicode(te_lastname.Text.Trim()), te_phone.Text.Trim(), te_email.Text.Trim(), (string)le_city.EditValue, (string)le_district_code.EditValue, ConvertAsciiToUnicode(te_business_name.Text.Trim()), ConvertAsciiToUnicode(me_address.Text.Trim()), (string)le_mcc.EditValue, te_merchant_id.Text.Trim(), te_vendor_id.Text.Trim())))
            {
                return;
            }

            if (!(Save_BranchOrionService()))
            {
                return;
            }

            System.Windows.Forms.MessageBox.Show(this, "Амжилттай илгээлээ.");
        }

        /// <summary>
        /// Loads the author, non-guest attendee rows sorted by user_name as a number, so every
        /// matching user_name must convert to INT or the query fails. Focus is restored by position
        /// and clamped to the last row, as in refreshBranch_GridView.
        /// </summary>
        void refreshBranchAttendee_GridView()
        {
            int has_selected = gv_account1.FocusedRowHandle;

            DBRes.Fill(__ds, "SELECT * FROM [t_mcc_attendee] WHERE [is_author] = 1 AND [is_guest] = 0 ORDER BY CAST([user_name] AS INT)", this.account_table);

            gc_account1.DataSource = __ds.Tables[this.account_table];

            if (has_selected >= 0)
            {
                if (gv_account1.RowCount > has_selected)
                {
                    gv_account1.FocusedRowHandle = has_selected;
                }
                else
                {
                    gv_account1.FocusedRowHandle = gv_account1.RowCount - 1;
                }
            }
        }

        /// <summary>
        /// The double-click opens the editor only when _static._MouseCheck accepts the click on
        /// gv_account1.
        /// </summary>
        void gv_account1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_static._MouseCheck(e, gv_account1))
            {
                return;
            }

            editAttendeeBtn_Click(null, null);
        }

        /// <summary>
        /// After an OK result the list is reloaded and focus moves to the new row, found by the
        /// i_ID the dialog reports in the attendee_id column.
        /// </summary>
        void addAttendeeBtn_Click(object sender, EventArgs e)
        {
            CalleLioAccountManage addAttendee = new CalleLioAccountManage();
            addAttendee.Conn = Conn;
            addAttendee.isEditable = isEditable;
            if (addAttendee.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                IsDBChanged = true;
                refreshBranchAttendee_GridView();
                SetFocusNewRow_OnGrid(gv_account1, __ds.Tables[account_table], addAttendee.i_ID, "attendee_id");
            }

            addAttendee.Dispose();
        }

        /// <summary>
        /// Opens the editor for the focused attendee; with no focused row, or an id that does not
        /// convert to an integer, nothing happens.
        /// </summary>
        void editAttendeeBtn_Click(object sender, EventArgs e)
        {
            int attendee_id = -1;

            try
            {
                attendee_id = Convert.ToInt32(gv_account1.GetFocusedDataRow()["attendee_id"]);
            }
            catch
            {
                return;
            }

            CalleLioAccountManage editAttendee = new CalleLioAccountManage();
            editAttendee.Conn = Conn;
            editAttendee.i_ID = attendee_id;
            editAttendee.isEditable = isEditable;

            if (editAttendee.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                IsDBChanged = true;
                refreshBranchAttendee_GridView();
            }

            editAttendee.Dispose();
        }

        /// <summary>
        /// After confirmation the focused attendee is deleted by its integer id and the list is
        /// reloaded; a database error is shown and the list is left unchanged.
        /// </summary>
        void delAttendeeBtn_Click(object sender, EventArgs e)
        {
            int attendee_id = -1;

            try
            {
                attendee_id = Convert.ToInt32(gv_account1.GetFocusedDataRow()["attendee_id"]);
            }
            catch
            {
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("Танд устгахдаа итгэлтэй байна уу?", "Анхааруулга", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            SqlCommand cmd = new SqlCommand("DELETE FROM [t_mcc_attendee] WHERE [attendee_id] = " + attendee_id.ToString(), Conn);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                FormPlugin.SetOrShowErrMsg("Алдаа гарлаа. " + ex.Message);
                cmd.Dispose();
                return;
            }

            IsDBChanged = true;

            refreshBranchAttendee_GridView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events: Enter triggers save and Esc cancel through
        /// AcceptButton and CancelButton, the register number and remote ids are read-only, and the
        /// branch and POS account grids share one context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.te_code = new DevExpress.XtraEditors.TextEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_send_to_orion_merchant = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.saveBtn = new DevExpress.XtraEditors.SimpleButton();
            this.le_district_code = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.le_city = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.te_phone = new DevExpress.XtraEditors.TextEdit();
            this.te_name = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.te_register_no = new DevExpress.XtraEditors.TextEdit();
            this.le_type = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.te_lastname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.te_email = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.te_merchant_id = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.te_vendor_id = new DevExpress.XtraEditors.TextEdit();
            this.me_address = new DevExpress.XtraEditors.MemoEdit();
            this.gc_branch = new DevExpress.XtraGrid.GridControl();
            this.cms_branch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miEditBranch = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelBranch = new System.Windows.Forms.ToolStripMenuItem();
            this.gv_branch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_branch_code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc_branch_name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc_branch_vendor_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.addBranchBtn = new DevExpress.XtraEditors.SimpleButton();
            this.editBranchBtn = new DevExpress.XtraEditors.SimpleButton();
            this.delBranchBtn = new DevExpress.XtraEditors.SimpleButton();
            this.s1_panel_1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.s1_panel_2 = new System.Windows.Forms.Panel();
            this.gc_account = new DevExpress.XtraGrid.GridControl();
            this.gv_account = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_account_status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gc_account_bank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc_account_name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc_account_number = new DevExpress.XtraGrid.Columns.GridColumn();
            this.s2_panel1_1 = new System.Windows.Forms.Panel();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.te_business_name = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.le_mcc = new DevExpress.XtraEditors.LookUpEdit();
            this.s2_panel_1 = new System.Windows.Forms.Panel();
            this.gc_account1 = new DevExpress.XtraGrid.GridControl();
            this.gv_account1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_checkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.delAccountBtn = new DevExpress.XtraEditors.SimpleButton();
            this.editAccountBtn = new DevExpress.XtraEditors.SimpleButton();
            this.addAccountBtn = new DevExpress.XtraEditors.SimpleButton();
            this.s2_panel_2 = new System.Windows.Forms.Panel();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.te_code.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_district_code.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_city.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_phone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_register_no.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_lastname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_email.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_merchant_id.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_vendor_id.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_address.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_branch)).BeginInit();
            this.cms_branch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_branch)).BeginInit();
            this.s1_panel_1.SuspendLayout();
            this.s1_panel_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_checkEdit)).BeginInit();
            this.s2_panel1_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_business_name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_mcc.Properties)).BeginInit();
            this.s2_panel_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_account1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_account1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_checkEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.s2_panel_2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(80, 150);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(61, 13);
            this.labelControl27.TabIndex = 86;
            this.labelControl27.Text = "Код:";
            // 
            // te_code
            // 
            this.te_code.Location = new System.Drawing.Point(147, 147);
            this.te_code.Name = "te_code";
            this.te_code.Size = new System.Drawing.Size(158, 20);
            this.te_code.TabIndex = 11;
            this.te_code.EditValueChanged += new System.EventHandler(this.te_code_EditValueChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btn_send_to_orion_merchant);
            this.panel2.Controls.Add(this.cancelBtn);
            this.panel2.Controls.Add(this.saveBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 434);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(920, 49);
            this.panel2.TabIndex = 13;
            // 
            // btn_send_to_orion_merchant
            // 
            this.btn_send_to_orion_merchant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_send_to_orion_merchant.Location = new System.Drawing.Point(658, 12);
            this.btn_send_to_orion_merchant.Name = "btn_send_to_orion_merchant";
            this.btn_send_to_orion_merchant.Size = new System.Drawing.Size(32, 23);
            this.btn_send_to_orion_merchant.TabIndex = 2;
            this.btn_send_to_orion_merchant.Text = ">>";
            this.btn_send_to_orion_merchant.ToolTip = "Orion руу илгээх";
            this.btn_send_to_orion_merchant.Click += new System.EventHandler(this.btn_send_to_orion_merchant_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(821, 12);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(86, 23);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "Болих";
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.Location = new System.Drawing.Point(696, 12);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(119, 23);
            this.saveBtn.TabIndex = 0;
            this.saveBtn.Text = "Хадгалах";
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // le_district_code
            // 
            this.le_district_code.Location = new System.Drawing.Point(409, 103);
            this.le_district_code.Name = "le_district_code";
            this.le_district_code.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.le_district_code.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("title", "Дүүрэг, Сум")});
            this.le_district_code.Properties.DisplayMember = "title";
            this.le_district_code.Properties.NullText = string.Empty;
            this.le_district_code.Properties.ValueMember = "value";
            this.le_district_code.Size = new System.Drawing.Size(158, 20);
            this.le_district_code.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.labelControl1.Location = new System.Drawing.Point(333, 106);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 13);
            this.labelControl1.TabIndex = 200;
            this.labelControl1.Text = "Дүүрэг, Сум:";
            // 
            // le_city
            // 
            this.le_city.Location = new System.Drawing.Point(409, 81);
            this.le_city.Name = "le_city";
            this.le_city.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.le_city.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("title", "Хот, Аймаг")});
            this.le_city.Properties.DisplayMember = "title";
            this.le_city.Properties.NullText = string.Empty;
            this.le_city.Properties.ValueMember = "value";
            this.le_city.Size = new System.Drawing.Size(158, 20);
            this.le_city.TabIndex = 7;
            this.le_city.EditValueChanged += new System.EventHandler(this.le_city_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.labelControl3.Location = new System.Drawing.Point(338, 84);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 13);
            this.labelControl3.TabIndex = 199;
            this.labelControl3.Text = "Хот, Аймаг:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(366, 40);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(37, 13);
            this.labelControl5.TabIndex = 198;
            this.labelControl5.Text = "Утас:";
            // 
            // te_phone
            // 
            this.te_phone.Location = new System.Drawing.Point(409, 37);
            this.te_phone.Name = "te_phone";
            this.te_phone.Size = new System.Drawing.Size(158, 20);
            this.te_phone.TabIndex = 5;
            // 
            // te_name
            // 
            this.te_name.Location = new System.Drawing.Point(147, 81);
            this.te_name.Name = "te_name";
            this.te_name.Size = new System.Drawing.Size(158, 20);
            this.te_name.TabIndex = 3;
            this.te_name.EditValueChanged += new System.EventHandler(this.te_name_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(110, 84);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(31, 13);
            this.labelControl7.TabIndex = 189;
            this.labelControl7.Text = "Нэр:";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(367, 127);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 13);
            this.labelControl8.TabIndex = 192;
            this.labelControl8.Text = "Хаяг:";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(72, 62);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(69, 13);
            this.labelControl19.TabIndex = 197;
            this.labelControl19.Text = "Регистер:";
            // 
            // te_register_no
            // 
            this.te_register_no.Location = new System.Drawing.Point(147, 59);
            this.te_register_no.Name = "te_register_no";
            this.te_register_no.Properties.ReadOnly = true;
            this.te_register_no.Size = new System.Drawing.Size(158, 20);
            this.te_register_no.TabIndex = 2;
            this.te_register_no.EditValueChanged += new System.EventHandler(this.te_register_no_EditValueChanged);
            // 
            // le_type
            // 
            this.le_type.Location = new System.Drawing.Point(147, 37);
            this.le_type.Name = "le_type";
            this.le_type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.le_type.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("title", "Төрөл")});
            this.le_type.Properties.DisplayMember = "title";
            this.le_type.Properties.NullText = string.Empty;
            this.le_type.Properties.ValueMember = "value";
            this.le_type.Size = new System.Drawing.Size(158, 20);
            this.le_type.TabIndex = 1;
            this.le_type.EditValueChanged += new System.EventHandler(this.le_type_EditValueChanged);
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(104, 40);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(37, 13);
            this.labelControl20.TabIndex = 202;
            this.labelControl20.Text = "Төрөл:";
            // 
            // te_lastname
            // 
            this.te_lastname.Location = new System.Drawing.Point(147, 103);
            this.te_lastname.Name = "te_lastname";
            this.te_lastname.Size = new System.Drawing.Size(158, 20);
            this.te_lastname.TabIndex = 4;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(22, 106);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(119, 13);
            this.labelControl21.TabIndex = 203;
            this.labelControl21.Text = "Эзэмшигчийн овог:";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(360, 62);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(43, 13);
            this.labelControl22.TabIndex = 206;
            this.labelControl22.Text = "И-мэйл:";
            // 
            // te_email
            // 
            this.te_email.Location = new System.Drawing.Point(409, 59);
            this.te_email.Name = "te_email";
            this.te_email.Size = new System.Drawing.Size(158, 20);
            this.te_email.TabIndex = 6;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(94, 18);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(47, 13);
            this.labelControl23.TabIndex = 207;
            this.labelControl23.Text = "Merchant:";
            // 
            // te_merchant_id
            // 
            this.te_merchant_id.Location = new System.Drawing.Point(147, 15);
            this.te_merchant_id.Name = "te_merchant_id";
            this.te_merchant_id.Properties.ReadOnly = true;
            this.te_merchant_id.Size = new System.Drawing.Size(420, 20);
            this.te_merchant_id.TabIndex = 0;
            this.te_merchant_id.ToolTip = "AlreRen-ээс автоматаар үүснэ";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(57, 194);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(84, 13);
            this.labelControl24.TabIndex = 209;
            this.labelControl24.Text = "Vendor ID:";
            // 
            // te_vendor_id
            // 
            this.te_vendor_id.Location = new System.Drawing.Point(147, 191);
            this.te_vendor_id.Name = "te_vendor_id";
            this.te_vendor_id.Properties.ReadOnly = true;
            this.te_vendor_id.Size = new System.Drawing.Size(420, 20);
            this.te_vendor_id.TabIndex = 13;
            this.te_vendor_id.ToolTip = "AlreRen-ээс автоматаар үүснэ";
            // 
            // me_address
            // 
            this.me_address.Location = new System.Drawing.Point(409, 125);
            this.me_address.Name = "me_address";
            this.me_address.Size = new System.Drawing.Size(158, 64);
            this.me_address.TabIndex = 9;
            // 
            // gc_branch
            // 
            this.gc_branch.ContextMenuStrip = this.cms_branch;
            this.gc_branch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_branch.Location = new System.Drawing.Point(0, 0);
            this.gc_branch.MainView = this.gv_branch;
            this.gc_branch.Name = "gc_branch";
            this.gc_branch.Size = new System.Drawing.Size(575, 134);
            this.gc_branch.TabIndex = 212;
            this.gc_branch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_branch});
            this.gc_branch.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gv_branch_MouseDoubleClick);
            // 
            // cms_branch
            // 
            this.cms_branch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEditBranch,
            this.miDelBranch});
            this.cms_branch.Name = "cms_branch";
            this.cms_branch.Size = new System.Drawing.Size(110, 48);
            // 
            // miEditBranch
            // 
            this.miEditBranch.Name = "miEditBranch";
            this.miEditBranch.Size = new System.Drawing.Size(109, 22);
            this.miEditBranch.Text = "Засах";
            this.miEditBranch.Click += new System.EventHandler(this.miEdit_Click);
            // 
            // miDelBranch
            // 
            this.miDelBranch.Name = "miDelBranch";
            this.miDelBranch.Size = new System.Drawing.Size(109, 22);
            this.miDelBranch.Text = "Устгах";
            this.miDelBranch.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // gv_branch
            // 
            this.gv_branch.ColumnPanelRowHeight = 35;
            this.gv_branch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gc_branch_code,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn5,
            this.gc_branch_name,
            this.gc_branch_vendor_id,
            this.gridColumn8});
            this.gv_branch.GridControl = this.gc_branch;
            this.gv_branch.Name = "gv_branch";
            this.gv_branch.OptionsBehavior.Editable = false;
            this.gv_branch.OptionsSelection.MultiSelect = true;
            this.gv_branch.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_branch.OptionsView.ColumnAutoWidth = false;
            this.gv_branch.OptionsView.ShowGroupPanel = false;
            this.gv_branch.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_branch_FocusedRowChanged);
            // 
            // gc_branch_code
            // 
            this.gc_branch_code.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_branch_code.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_branch_code.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gc_branch_code.Caption = "Код";
            this.gc_branch_code.FieldName = "code";
            this.gc_branch_code.Name = "gc_branch_code";
            this.gc_branch_code.Visible = true;
            this.gc_branch_code.VisibleIndex = 0;
            this.gc_branch_code.Width = 60;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn1.Caption = "POS код";
            this.gridColumn1.FieldName = "pos_code";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 100;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn2.Caption = "Хаяг";
            this.gridColumn2.FieldName = "address";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn5.Caption = "Оноо";
            this.gridColumn5.FieldName = "store_point";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            // 
            // gc_branch_name
            // 
            this.gc_branch_name.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_branch_name.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_branch_name.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gc_branch_name.Caption = "Нэр";
            this.gc_branch_name.FieldName = "name";
            this.gc_branch_name.Name = "gc_branch_name";
            this.gc_branch_name.Visible = true;
            this.gc_branch_name.VisibleIndex = 4;
            this.gc_branch_name.Width = 90;
            // 
            // gc_branch_vendor_id
            // 
            this.gc_branch_vendor_id.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_branch_vendor_id.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_branch_vendor_id.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gc_branch_vendor_id.Caption = "Vendor ID";
            this.gc_branch_vendor_id.FieldName = "vendor_id";
            this.gc_branch_vendor_id.Name = "gc_branch_vendor_id";
            this.gc_branch_vendor_id.Visible = true;
            this.gc_branch_vendor_id.VisibleIndex = 5;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn8.Caption = "Огноо";
            this.gridColumn8.FieldName = "created_at";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 6;
            this.gridColumn8.Width = 100;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(8, 232);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(66, 13);
            this.labelControl26.TabIndex = 213;
            this.labelControl26.Text = "Салбарууд:";
            // 
            // addBranchBtn
            // 
            this.addBranchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addBranchBtn.Location = new System.Drawing.Point(8, 406);
            this.addBranchBtn.Name = "addBranchBtn";
            this.addBranchBtn.Size = new System.Drawing.Size(119, 23);
            this.addBranchBtn.TabIndex = 214;
            this.addBranchBtn.Text = "Салбар нэмэх";
            this.addBranchBtn.Click += new System.EventHandler(this.addBranchBtn_Click);
            // 
            // editBranchBtn
            // 
            this.editBranchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editBranchBtn.Location = new System.Drawing.Point(130, 406);
            this.editBranchBtn.Name = "editBranchBtn";
            this.editBranchBtn.Size = new System.Drawing.Size(119, 23);
            this.editBranchBtn.TabIndex = 215;
            this.editBranchBtn.Text = "Салбар засах";
            this.editBranchBtn.Click += new System.EventHandler(this.editBranchBtn_Click);
            // 
            // delBranchBtn
            // 
            this.delBranchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.delBranchBtn.Location = new System.Drawing.Point(252, 406);
            this.delBranchBtn.Name = "delBranchBtn";
            this.delBranchBtn.Size = new System.Drawing.Size(119, 23);
            this.delBranchBtn.TabIndex = 216;
            this.delBranchBtn.Text = "Салбар устгах";
            this.delBranchBtn.Click += new System.EventHandler(this.delBranchBtn_Click);
            // 
            // s1_panel_1
            // 
            this.s1_panel_1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.s1_panel_1.Controls.Add(this.gc_branch);
            this.s1_panel_1.Controls.Add(this.splitter1);
            this.s1_panel_1.Controls.Add(this.s1_panel_2);
            this.s1_panel_1.Location = new System.Drawing.Point(8, 269);
            this.s1_panel_1.Name = "s1_panel_1";
            this.s1_panel_1.Size = new System.Drawing.Size(905, 134);
            this.s1_panel_1.TabIndex = 217;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(575, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 134);
            this.splitter1.TabIndex = 213;
            this.splitter1.TabStop = false;
            // 
            // s1_panel_2
            // 
            this.s1_panel_2.Controls.Add(this.gc_account);
            this.s1_panel_2.Controls.Add(this.s2_panel1_1);
            this.s1_panel_2.Dock = System.Windows.Forms.DockStyle.Right;
            this.s1_panel_2.Location = new System.Drawing.Point(578, 0);
            this.s1_panel_2.Name = "s1_panel_2";
            this.s1_panel_2.Size = new System.Drawing.Size(327, 134);
            this.s1_panel_2.TabIndex = 225;
            // 
            // gc_account
            // 
            this.gc_account.ContextMenuStrip = this.cms_branch;
            this.gc_account.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_account.Location = new System.Drawing.Point(0, 27);
            this.gc_account.MainView = this.gv_account;
            this.gc_account.Name = "gc_account";
            this.gc_account.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_checkEdit});
            this.gc_account.Size = new System.Drawing.Size(327, 107);
            this.gc_account.TabIndex = 214;
            this.gc_account.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_account});
            // 
            // gv_account
            // 
            this.gv_account.ColumnPanelRowHeight = 35;
            this.gv_account.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gc_account_status,
            this.gc_account_bank,
            this.gc_account_name,
            this.gc_account_number});
            this.gv_account.GridControl = this.gc_account;
            this.gv_account.Name = "gv_account";
            this.gv_account.OptionsBehavior.Editable = false;
            this.gv_account.OptionsSelection.MultiSelect = true;
            this.gv_account.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_account.OptionsView.ColumnAutoWidth = false;
            this.gv_account.OptionsView.ShowGroupPanel = false;
            this.gv_account.OptionsView.ShowIndicator = false;
            // 
            // gc_account_status
            // 
            this.gc_account_status.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_account_status.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_account_status.Caption = "Төлөв";
            this.gc_account_status.ColumnEdit = this.ri_checkEdit;
            this.gc_account_status.FieldName = "status";
            this.gc_account_status.Name = "gc_account_status";
            this.gc_account_status.Visible = true;
            this.gc_account_status.VisibleIndex = 0;
            this.gc_account_status.Width = 50;
            // 
            // ri_checkEdit
            // 
            this.ri_checkEdit.AutoHeight = false;
            this.ri_checkEdit.Name = "ri_checkEdit";
            // 
            // gc_account_bank
            // 
            this.gc_account_bank.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_account_bank.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_account_bank.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gc_account_bank.Caption = "Банк";
            this.gc_account_bank.FieldName = "bank_name";
            this.gc_account_bank.Name = "gc_account_bank";
            this.gc_account_bank.Visible = true;
            this.gc_account_bank.VisibleIndex = 1;
            this.gc_account_bank.Width = 90;
            // 
            // gc_account_name
            // 
            this.gc_account_name.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_account_name.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_account_name.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gc_account_name.Caption = "Дансны нэр";
            this.gc_account_name.FieldName = "account_name";
            this.gc_account_name.Name = "gc_account_name";
            this.gc_account_name.Visible = true;
            this.gc_account_name.VisibleIndex = 2;
            // 
            // gc_account_number
            // 
            this.gc_account_number.AppearanceHeader.Options.UseTextOptions = true;
            this.gc_account_number.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gc_account_number.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gc_account_number.Caption = "Дансны дугаар";
            this.gc_account_number.FieldName = "account_number";
            this.gc_account_number.Name = "gc_account_number";
            this.gc_account_number.Visible = true;
            this.gc_account_number.VisibleIndex = 3;
            this.gc_account_number.Width = 100;
            // 
            // s2_panel1_1
            // 
            this.s2_panel1_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.s2_panel1_1.Controls.Add(this.labelControl16);
            this.s2_panel1_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.s2_panel1_1.Location = new System.Drawing.Point(0, 0);
            this.s2_panel1_1.Name = "s2_panel1_1";
            this.s2_panel1_1.Size = new System.Drawing.Size(327, 27);
            this.s2_panel1_1.TabIndex = 225;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(6, 6);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(221, 13);
            this.labelControl16.TabIndex = 214;
            this.labelControl16.Text = "Сонгосон салбарын данс:";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(59, 172);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(82, 13);
            this.labelControl17.TabIndex = 219;
            this.labelControl17.Text = "Бизнесийн нэр:";
            // 
            // te_business_name
            // 
            this.te_business_name.Location = new System.Drawing.Point(147, 169);
            this.te_business_name.Name = "te_business_name";
            this.te_business_name.Size = new System.Drawing.Size(158, 20);
            this.te_business_name.TabIndex = 12;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(27, 128);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(114, 13);
            this.labelControl18.TabIndex = 223;
            this.labelControl18.Text = "MCC:";
            // 
            // le_mcc
            // 
            this.le_mcc.Location = new System.Drawing.Point(147, 125);
            this.le_mcc.Name = "le_mcc";
            this.le_mcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.le_mcc.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("title", "MCC")});
            this.le_mcc.Properties.DisplayMember = "title";
            this.le_mcc.Properties.NullText = string.Empty;
            this.le_mcc.Properties.ValueMember = "value";
            this.le_mcc.Size = new System.Drawing.Size(158, 20);
            this.le_mcc.TabIndex = 10;
            // 
            // s2_panel_1
            // 
            this.s2_panel_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.s2_panel_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.s2_panel_1.Controls.Add(this.gc_account1);
            this.s2_panel_1.Controls.Add(this.panel1);
            this.s2_panel_1.Controls.Add(this.s2_panel_2);
            this.s2_panel_1.Location = new System.Drawing.Point(573, 14);
            this.s2_panel_1.Name = "s2_panel_1";
            this.s2_panel_1.Size = new System.Drawing.Size(340, 221);
            this.s2_panel_1.TabIndex = 224;
            // 
            // gc_account1
            // 
            this.gc_account1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_account1.Location = new System.Drawing.Point(0, 37);
            this.gc_account1.MainView = this.gv_account1;
            this.gc_account1.Name = "gc_account1";
            this.gc_account1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_checkEdit1});
            this.gc_account1.Size = new System.Drawing.Size(338, 142);
            this.gc_account1.TabIndex = 91;
            this.gc_account1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_account1});
            this.gc_account1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gv_account1_MouseDoubleClick);
            // 
            // gv_account1
            // 
            this.gv_account1.ColumnPanelRowHeight = 35;
            this.gv_account1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn6,
            this.gridColumn7});
            this.gv_account1.GridControl = this.gc_account1;
            this.gv_account1.Name = "gv_account1";
            this.gv_account1.OptionsBehavior.Editable = false;
            this.gv_account1.OptionsSelection.MultiSelect = true;
            this.gv_account1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_account1.OptionsView.ColumnAutoWidth = false;
            this.gv_account1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn3.Caption = "Банк";
            this.gridColumn3.FieldName = "bank_name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 100;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn4.Caption = "Дансны нэр";
            this.gridColumn4.FieldName = "account_name";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            this.gridColumn4.Width = 100;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn6.Caption = "Дансны дугаар";
            this.gridColumn6.FieldName = "account_number";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 2;
            this.gridColumn6.Width = 100;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn7.Caption = "Өөрийн";
            this.gridColumn7.ColumnEdit = this.ri_checkEdit1;
            this.gridColumn7.FieldName = "is_self";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 3;
            // 
            // ri_checkEdit1
            // 
            this.ri_checkEdit1.AutoHeight = false;
            this.ri_checkEdit1.Name = "ri_checkEdit1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.delAccountBtn);
            this.panel1.Controls.Add(this.editAccountBtn);
            this.panel1.Controls.Add(this.addAccountBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 179);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 40);
            this.panel1.TabIndex = 92;
            // 
            // delAccountBtn
            // 
            this.delAccountBtn.Location = new System.Drawing.Point(186, 9);
            this.delAccountBtn.Name = "delAccountBtn";
            this.delAccountBtn.Size = new System.Drawing.Size(83, 23);
            this.delAccountBtn.TabIndex = 8;
            this.delAccountBtn.Text = "Устгах";
            this.delAccountBtn.Click += new System.EventHandler(this.delAttendeeBtn_Click);
            // 
            // editAccountBtn
            // 
            this.editAccountBtn.Location = new System.Drawing.Point(97, 9);
            this.editAccountBtn.Name = "editAccountBtn";
            this.editAccountBtn.Size = new System.Drawing.Size(83, 23);
            this.editAccountBtn.TabIndex = 7;
            this.editAccountBtn.Text = "Засах";
            this.editAccountBtn.Click += new System.EventHandler(this.editAttendeeBtn_Click);
            // 
            // addAccountBtn
            // 
            this.addAccountBtn.Location = new System.Drawing.Point(8, 9);
            this.addAccountBtn.Name = "addAccountBtn";
            this.addAccountBtn.Size = new System.Drawing.Size(83, 23);
            this.addAccountBtn.TabIndex = 6;
            this.addAccountBtn.Text = "Нэмэх";
            this.addAccountBtn.Click += new System.EventHandler(this.addAttendeeBtn_Click);
            // 
            // s2_panel_2
            // 
            this.s2_panel_2.Controls.Add(this.labelControl15);
            this.s2_panel_2.Dock = System.Windows.Forms.DockStyle.Top;
            this.s2_panel_2.Location = new System.Drawing.Point(0, 0);
            this.s2_panel_2.Name = "s2_panel_2";
            this.s2_panel_2.Size = new System.Drawing.Size(338, 37);
            this.s2_panel_2.TabIndex = 0;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl15.Location = new System.Drawing.Point(18, 10);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(203, 16);
            this.labelControl15.TabIndex = 199;
            this.labelControl15.Text = "Дансууд";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl25.Location = new System.Drawing.Point(8, 251);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(607, 13);
            this.labelControl25.TabIndex = 225;
            this.labelControl25.Text = "Салбарыг сонгоход тухайн салбарын данс баруун талд харагдана.";
            // 
            // CalleLioMerchantManage
            // 
            this.AcceptButton = this.saveBtn;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(920, 483);
            this.Controls.Add(this.labelControl25);
            this.Controls.Add(this.s2_panel_1);
            this.Controls.Add(this.labelControl18);
            this.Controls.Add(this.le_mcc);
            this.Controls.Add(this.labelControl17);
            this.Controls.Add(this.te_business_name);
            this.Controls.Add(this.s1_panel_1);
            this.Controls.Add(this.delBranchBtn);
            this.Controls.Add(this.editBranchBtn);
            this.Controls.Add(this.addBranchBtn);
            this.Controls.Add(this.labelControl26);
            this.Controls.Add(this.me_address);
            this.Controls.Add(this.labelControl24);
            this.Controls.Add(this.te_vendor_id);
            this.Controls.Add(this.labelControl23);
            this.Controls.Add(this.te_merchant_id);
            this.Controls.Add(this.labelControl22);
            this.Controls.Add(this.te_email);
            this.Controls.Add(this.te_lastname);
            this.Controls.Add(this.labelControl21);
            this.Controls.Add(this.labelControl20);
            this.Controls.Add(this.le_type);
            this.Controls.Add(this.le_district_code);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.le_city);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.te_phone);
            this.Controls.Add(this.te_name);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl19);
            this.Controls.Add(this.te_register_no);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelControl27);
            this.Controls.Add(this.te_code);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalleLioMerchantManage";
            this.ShowIcon = false;
            this.Text = "Merchant";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.CalleLioMerchantManage_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.te_code.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.le_district_code.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_city.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_phone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_register_no.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_lastname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_email.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_merchant_id.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_vendor_id.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_address.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_branch)).EndInit();
            this.cms_branch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_branch)).EndInit();
            this.s1_panel_1.ResumeLayout(false);
            this.s1_panel_2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_checkEdit)).EndInit();
            this.s2_panel1_1.ResumeLayout(false);
            this.s2_panel1_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_business_name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_mcc.Properties)).EndInit();
            this.s2_panel_1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_account1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_account1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_checkEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.s2_panel_2.ResumeLayout(false);
            this.s2_panel_2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Drops any cached token and requests a new one using the current code, then adds every
        /// returned city to the city table. When the token request fails or the city list is null
        /// it returns early and the table stays empty.
        /// </summary>
        void Load_CityProvinces()
        {
            if (AlreRenStaffs.AlreRen_Token != null)
            {
                AlreRenStaffs.AlreRen_Token.access_token = null;
                AlreRenStaffs.AlreRen_Token = null;
            }

            if (!(AlreRenStaffs.AlreRen_Get_Token(te_code.Text.Trim(), false)))
            {
                return;
            }

            List<AlreRen_CityProvince> cityProvinces = AlreRenStaffs.AlreRenGetCityProvince(false);

            if (cityProvinces == null)
            {
                return;
            }

            foreach (var x in cityProvinces)
            {
                __ds.Tables[city_name].Rows.Add(new object[] { x.code, x.name });
            }
        }

        /// <summary>
        /// For a saved merchant it selects the stored city code; for a new one it selects the first
        /// city, if any. Either selection raises le_city_EditValueChanged, which loads the
        /// districts.
        /// </summary>
        void Load_CityProvinces_Completed()
        {
            le_city.Properties.DataSource = __ds.Tables[city_name];

            if (i_ID != -1)
            {
                le_city.EditValue = current_city_code;
            }
            else
            {
                if (__ds.Tables[city_name].Rows.Count > 0)
                {
                    le_city.EditValue = __ds.Tables[city_name].Rows[0]["value"];
                }
            }
        }

        /// <summary>
        /// A failed city load cancels the dialog, so the form never stays open without city data.
        /// </summary>
        void Load_CityProvinces_Error()
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
