/*
 * A WinForms dialog that collects registration details for the company whose registration number
 * is in FormPlugin.com_regno, then submits them, or a deletion, to a web API. When the form is
 * shown, it fills a shared DataSet with users for the three phone lookups and cancels if a
 * precondition query returns any rows. It then sorts the registration number into a 7-character or
 * a 10-character kind and sets field visibility and focus to match. OK runs IsValidTextboxes,
 * which works out regNoFlag again, and then runs Save inside FormPlugin.ShowLoading; Delete asks
 * for confirmation and runs Del the same way. Save sends regNoFlag, so validation has to run
 * before Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using PluginInterface;

namespace AlroVik
{
    public partial class CalleLioHolbuulahHuselt : FormPlugin
    {
        private Panel pMain;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private LabelControl lblDister;
        private LabelControl lblArea;
        private LabelControl lblApparCorpName;
        private TextEdit txtDistrict;
        private TextEdit txtFirstName;
        private LabelControl lblFirstName;
        private LabelControl lblMgrName;
        private LabelControl lblRegno;
        private TextEdit txtRegno;
        private LookUpEdit luGender;
        private LookUpEdit luCountry;
        private TextEdit txtLastName;
        private LabelControl lblLastName;
        private LabelControl lblEmail;
        private TextEdit txtEmail;
        private MemoEdit txtMgrName;
        private LabelControl lblListHelp;
        private LookUpEdit luPhone1Ids;
        private LabelControl lblPhone1;
        private TextEdit txtPhone1;
        private TextEdit txtPhone2;
        private LabelControl lblPhone2;
        private LookUpEdit luPhone2Ids;
        private TextEdit txtPhone3;
        private LabelControl lblPhone3;
        private LookUpEdit luPhone3Ids;
        private LabelControl lblPhoneHelp;
        private TextEdit txtPhone1Ids;
        private TextEdit txtPhone2Ids;
        private TextEdit txtPhone3Ids;
        private SimpleButton btnDelete;
        private LabelControl lblAuthority;

        /// <summary>
        /// One DataSet holds every table this form fills: the users table, the two catalog-named
        /// tables built in the Shown handler, and the result tables of the precondition and
        /// duplicate-registration queries.
        /// </summary>
        private DataSet ds = new DataSet();
        private string TABLE_USERS = TextCatalog.Get(975672740);
        private string TABLE_ORG_TYPES = TextCatalog.Get(975679214);
        private string TABLE_ORG_TYPE_CONFIGS = TextCatalog.Get(975679002);
        /// <summary>
        /// Starts out equal to the 7-character kind marker that the Shown handler and
        /// IsValidTextboxes assign; a valid 10-character number switches it to the other marker,
        /// and Save sends it as a parameter.
        /// </summary>
        private string regNoFlag = TextCatalog.Get(975679030);
        private bool isAdd = false;
        private bool isUpdate = false;
        private string tableOTC = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public CalleLioHolbuulahHuselt()
        {
            InitializeComponent();
            // The OK button image comes from the shared resource manager, so it is set after
            // InitializeComponent has created btnOk.
            btnOk.Image = (Image)_static.rm.GetObject(TextCatalog.Get(975679032));
        }

        private void MerchantHolbohHuselt_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Everything runs on Shown rather than Load, so the dialog is already visible when the
        /// message boxes and the loading form appear.
        /// </summary>
        private void MerchantHolbohHuselt_Shown(object sender, EventArgs e)
        {
            // The context object gives the deferred load callbacks a reference back to this form.
            SaveContext context = new SaveContext();
            context.form = this;

            #region Data table define
            // Both tables get the same two catalog-named columns, which match the ValueMember and
            // DisplayMember names that the lookup editors are given in InitializeComponent.
            DataTable dtReg = new DataTable(TABLE_ORG_TYPES);
            dtReg.Columns.Add(TextCatalog.Get(975671601), typeof(string));
            dtReg.Columns.Add(TextCatalog.Get(975671579), typeof(string));
            this.ds.Tables.Add(dtReg);

            DataTable dtType = new DataTable(TABLE_ORG_TYPE_CONFIGS);
            dtType.Columns.Add(TextCatalog.Get(975671601), typeof(string));
            dtType.Columns.Add(TextCatalog.Get(975671579), typeof(string));
            this.ds.Tables.Add(dtType);
            #endregion

            // The users table is filled once, and all three phone lookups bind to that one
            // DataTable, so each of them lists the same rows.
            FormPlugin.DBRes.Fill(this.ds, TextCatalog.Get(975679021), TABLE_USERS);

            this.luPhone1Ids.Properties.DataSource = this.ds.Tables[TABLE_USERS];
            this.luPhone2Ids.Properties.DataSource = this.ds.Tables[TABLE_USERS];
            this.luPhone3Ids.Properties.DataSource = this.ds.Tables[TABLE_USERS];

            // This is a gate query: any returned row means the request cannot go ahead, so the
            // user sees a message and the dialog is cancelled before any other setup.
            FormPlugin.DBRes.Fill(this.ds, TextCatalog.Get(975679081), TextCatalog.Get(975672970));

            if (this.ds.Tables[TextCatalog.Get(975672970)].Rows.Count > 0)
            {
                MessageBox.Show(this, TextCatalog.Get(975679413));
                // Setting DialogResult on a form shown modally closes it, and the return skips the
                // remaining setup.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            
            #region Бусад мэдээлэл
            // The registration number always comes from FormPlugin.com_regno, and txtRegno is
            // read-only, so the checks below test the company's own number rather than user input.
            this.txtRegno.EditValue = FormPlugin.com_regno;

            // pendingRegno is cleared before ShowLoading hands the context's process and success
            // callbacks over for background loading.
            context.pendingRegno = string.Empty;

            FormPlugin.ShowLoading(new FLoadingForm.TheProcess(context.LoadProcess), new FLoadingForm.TheActionIfSucceed(context.LoadSucceeded));

            string strMessage = string.Empty;

            #region Регистрийн дугаар таних
            // Length rules for the trimmed number: below 7 gives one message; exactly 7 must be
            // all ASCII digits; exactly 10 must pass CheckRegno after ConvertAsciiToUnicode; 8, 9
            // or more than 10 is rejected. For example, "12345A7" stops at 'A' and adds a single
            // message because of the break.
            if (this.txtRegno.Text.Trim().Length < 7)
            {
                strMessage += TextCatalog.Get(975679300);
            }
            else if (this.txtRegno.Text.Trim().Length == 7)
            {
                for (int i = 0; i < this.txtRegno.Text.Trim().Length; i++)
                {
                    char c = this.txtRegno.Text.Trim()[i];
                    if (c < '0' || c > '9')
                    {
                        strMessage += TextCatalog.Get(975677597);
                        break;
                    }
                }

                // The 7-character marker is assigned even when a non-digit was found; in that case
                // strMessage is already non-empty, so the dialog cancels anyway.
                regNoFlag = TextCatalog.Get(975679030);
            }
            else if (this.txtRegno.Text.Trim().Length == 10)
            {
                if (!this.CheckRegno(this.ConvertAsciiToUnicode(this.txtRegno.Text.Trim())))
                {
                    strMessage += TextCatalog.Get(975677668);
                }
                else
                {
                    regNoFlag = TextCatalog.Get(975677519);
                }
            }
            else
            {
                strMessage += TextCatalog.Get(975677597);
            }
            #endregion

            if (strMessage != string.Empty)
            {
                MessageBox.Show(this, strMessage);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            else
            {
                // A 10-character number shows the last-name field. Focus then goes to the first
                // field still needing input, in this order: last name if empty, then district or
                // email if shorter than 8 characters.
                if (regNoFlag == TextCatalog.Get(975677519))
                {
                    this.lblLastName.Visible = true;
                    this.txtLastName.Visible = true;

                    if (this.txtLastName.Text.Trim() == string.Empty)
                    {
                        this.txtLastName.Select();
                        this.txtLastName.SelectAll();
                    }
                    else if (this.txtDistrict.Text.Trim().Length < 8)
                    {
                        this.txtDistrict.Select();
                        this.txtDistrict.SelectAll();
                    }
                    else if (this.txtEmail.Text.Trim().Length < 8)
                    {
                        this.txtEmail.Select();
                        this.txtEmail.SelectAll();
                    }
                }
                else
                {
                    // For the 7-character kind, the last-name field stays hidden and is not
                    // required by IsValidTextboxes.
                    this.lblLastName.Visible = false;
                    this.txtLastName.Visible = false;

                    if (this.txtDistrict.Text.Trim().Length < 8)
                    {
                        this.txtDistrict.Select();
                        this.txtDistrict.SelectAll();
                    }
                    else if (this.txtEmail.Text.Trim().Length < 8)
                    {
                        this.txtEmail.Select();
                        this.txtEmail.SelectAll();
                    }
                }

                // A form that is not editable stays read-only in practice: neither Save nor Del
                // can be triggered.
                if (!base.isEditable)
                {
                    this.btnOk.Enabled = false;
                    this.btnDelete.Enabled = false;
                }

                // isLoading is cleared only on the success path; each early return above leaves it
                // unchanged.
                isLoading = false;
            }
            #endregion
        }

        private void MerchantHolbohHuselt_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        /// <summary>
        /// This handler is wired to luCountry's EditValueChanged. Any value in FormPlugin.NULL
        /// skips the district load, and any other value starts it through ShowLoading with a fresh
        /// DistrictLoadContext whose list begins as null.
        /// </summary>
        private void ApparCorpName_EditValueChanged(object sender, EventArgs e)
        {
            DistrictLoadContext context = new DistrictLoadContext();
            context.owner = this;

            if (PluginInterface.FormPlugin.NULL.Contains(this.luCountry.EditValue))
                return;

            context.districts = null;

            FormPlugin.ShowLoading(new FLoadingForm.TheProcess(context.LoadDistricts), new FLoadingForm.TheActionIfSucceed(context.OnDistrictsLoaded));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Validation comes first because it also refreshes regNoFlag, which Save sends.
            if (!IsValidTextboxes())
                return;

            // A false return from Save is turned into an exception inside the work delegate. That
            // is the only way for the delegate to signal failure to ShowLoading, and it keeps the
            // success delegate from running, so IsDBChanged and DialogResult OK are set only after
            // a successful save.
            FormPlugin.ShowLoading(
                delegate()
                {
                    if (!this.Save()) throw new Exception(TextCatalog.Get(975675458));
                },
                delegate()
                {
                    this.IsDBChanged = true;
                    MessageBox.Show(this, TextCatalog.Get(975684868));
                    this.DialogResult = DialogResult.OK;
                },
                TextCatalog.Get(975677554)
            );
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only an explicit Yes continues; No or closing the box leaves the data unchanged.
            if (MessageBox.Show(this, TextCatalog.Get(975677837), TextCatalog.Get(975673594), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // This follows the same pattern as btnOk_Click: a false return from Del becomes an
            // exception, and the success delegate marks the database as changed and closes with
            // OK.
            FormPlugin.ShowLoading(
                delegate()
                {
                    if (!this.Del()) throw new Exception(TextCatalog.Get(975675458));
                },
                delegate()
                {
                    this.IsDBChanged = true;
                    MessageBox.Show(this, TextCatalog.Get(975684953));
                    this.DialogResult = DialogResult.OK;
                },
                TextCatalog.Get(975677926)
            );
        }

        /// <summary>
        /// Adds every problem it finds to one string instead of stopping at the first one, so the
        /// user sees all errors at once through SetOrShowErrMsg. It returns true only when nothing
        /// was added.
        /// </summary>
        private bool IsValidTextboxes()
        {
            string strMessage = string.Empty;

            #region Регистрийн дугаар таних
            if (this.txtRegno.Text.Trim().Length < 7)
            {
                strMessage += TextCatalog.Get(975679300);
            }
            else if (this.txtRegno.Text.Trim().Length == 7)
            {
                for (int i = 0; i < this.txtRegno.Text.Trim().Length; i++)
                {
                    char c = this.txtRegno.Text.Trim()[i];
                    if (c < '0' || c > '9')
                    {
                        strMessage += TextCatalog.Get(975677597);
                        break;
                    }
                }

                // This check repeats the Shown handler's classification, so regNoFlag is current
                // when Save runs.
                this.regNoFlag = TextCatalog.Get(975679030);
            }
            else if (this.txtRegno.Text.Trim().Length == 10)
            {
                if (!this.CheckRegno(this.ConvertAsciiToUnicode(this.txtRegno.Text.Trim())))
                {
                    strMessage += TextCatalog.Get(975677668);
                }
                else
                {
                    this.regNoFlag = TextCatalog.Get(975677519);
                }
            }
            else
            {
                strMessage += TextCatalog.Get(975677597);
            }
            #endregion

            if (this.txtFirstName.Text.Trim() == string.Empty)
            {
                strMessage += TextCatalog.Get(975677745);
            }

            // The 50-character limit matches the size-50 parameter that Save uses for the first
            // name.
            if (this.txtFirstName.Text.Trim().Length > 50)
            {
                strMessage += TextCatalog.Get(975677774);
            }

            if (this.regNoFlag == TextCatalog.Get(975677519) && this.txtLastName.Text.Trim() == string.Empty)
            {
                strMessage += TextCatalog.Get(975678097);
            }

            // A district must have at least 8 trimmed characters; the Shown handler uses the same
            // threshold when choosing focus.
            if (this.txtDistrict.Text.Trim().Length < 8)
            {
                strMessage += TextCatalog.Get(975678156);
            }

            if (PluginInterface.FormPlugin.NULL.Contains(this.luCountry.EditValue))
            {
                strMessage += TextCatalog.Get(975678043);
            }

            if (PluginInterface.FormPlugin.NULL.Contains(this.luGender.EditValue))
            {
                strMessage += TextCatalog.Get(975678356);
            }

            if (this.txtMgrName.Text.Trim() == string.Empty)
            {
                strMessage += TextCatalog.Get(975678379);
            }

            // Up to 499 trimmed characters are accepted, which fits the size-500 parameter that
            // Save uses for this text.
            if (this.txtMgrName.Text.Trim().Length > 499)
            {
                strMessage += TextCatalog.Get(975678442);
            }

            if (this.txtEmail.Text.Trim() == string.Empty)
            {
                strMessage += TextCatalog.Get(975678291);
            }

            // The pattern test runs only on a non-empty email, so an empty email gets just the
            // "required" message and not a second "bad format" one.
            if (this.txtEmail.Text.Trim() != string.Empty)
            {
                string strMgs = TextCatalog.Get(975678316);
                if (!Regex.IsMatch(this.txtEmail.Text.Trim(), strMgs, RegexOptions.IgnoreCase))
                {
                    strMessage += TextCatalog.Get(975688894);
                }
            }

            // This is a database query run during validation: the untrimmed txtRegno text is
            // passed as an NVarChar(50) parameter, and any returned row counts as a conflict for
            // this registration number.
            DBRes.AddParam(new SqlParameter(TextCatalog.Get(975676406), SqlDbType.NVarChar, 50)).Value = this.txtRegno.Text;
            DBRes.Fill(this.ds, TextCatalog.Get(975688929), TextCatalog.Get(975688760));

            if (this.ds.Tables[TextCatalog.Get(975688760)].Rows.Count > 0)
            {
                strMessage += TextCatalog.Get(975688744);
            }
            else
            {
                // This check is reached only when the lookup found no rows. It rejects five
                // specific catalog-held registration numbers, compared by exact match on the
                // untrimmed text.
                if (this.txtRegno.Text == TextCatalog.Get(975689215) || this.txtRegno.Text == TextCatalog.Get(975689185) || this.txtRegno.Text == TextCatalog.Get(975688979) || this.txtRegno.Text == TextCatalog.Get(975688965) || this.txtRegno.Text == TextCatalog.Get(975689015))
                {
                    strMessage += TextCatalog.Get(975689017);
                }
            }

            // Phone row 1 is mandatory: the lookup, the number and the ID text must all be filled.
            if (PluginInterface.FormPlugin.NULL.Contains(this.luPhone1Ids.EditValue) || this.txtPhone1.Text.Trim() == string.Empty || this.txtPhone1Ids.Text.Trim() == string.Empty)
            {
                strMessage += TextCatalog.Get(975689311);
            }

            // Rows 2 and 3 are optional but must be all or nothing. The left side is true if any
            // part is missing, and the right side is true if any part is present. For example, a
            // filled number with an empty lookup and an empty ID makes both sides true, so the
            // error is added; a row with all three parts empty passes.
            if ((PluginInterface.FormPlugin.NULL.Contains(this.luPhone2Ids.EditValue) || this.txtPhone2.Text.Trim() == string.Empty || this.txtPhone2Ids.Text.Trim() == string.Empty) &&
                (!PluginInterface.FormPlugin.NULL.Contains(this.luPhone2Ids.EditValue) || this.txtPhone2.Text.Trim() != string.Empty || this.txtPhone2Ids.Text.Trim() != string.Empty))
            {
                strMessage += TextCatalog.Get(975689680);
            }

            if ((PluginInterface.FormPlugin.NULL.Contains(this.luPhone3Ids.EditValue) || this.txtPhone3.Text.Trim() == string.Empty || this.txtPhone3Ids.Text.Trim() == string.Empty) &&
                (!PluginInterface.FormPlugin.NULL.Contains(this.luPhone3Ids.EditValue) || this.txtPhone3.Text.Trim() != string.Empty || this.txtPhone3Ids.Text.Trim() != string.Empty))
            {
                strMessage += TextCatalog.Get(975689533);
            }

            // No two non-empty phone lookups may hold the same value. Each pair is compared by
            // ToString only when both values are outside FormPlugin.NULL, so an empty lookup never
            // counts as a duplicate.
            if ((!PluginInterface.FormPlugin.NULL.Contains(this.luPhone1Ids.EditValue) && !PluginInterface.FormPlugin.NULL.Contains(this.luPhone2Ids.EditValue) && this.luPhone1Ids.EditValue.ToString() == this.luPhone2Ids.EditValue.ToString()) ||
                (!PluginInterface.FormPlugin.NULL.Contains(this.luPhone1Ids.EditValue) && !PluginInterface.FormPlugin.NULL.Contains(this.luPhone3Ids.EditValue) && this.luPhone1Ids.EditValue.ToString() == this.luPhone3Ids.EditValue.ToString()) ||
                (!PluginInterface.FormPlugin.NULL.Contains(this.luPhone2Ids.EditValue) && !PluginInterface.FormPlugin.NULL.Contains(this.luPhone3Ids.EditValue) && this.luPhone2Ids.EditValue.ToString() == this.luPhone3Ids.EditValue.ToString())
            )
            {
                strMessage += TextCatalog.Get(975687832);
            }

            if (strMessage != string.Empty)
            {
                FormPlugin.SetOrShowErrMsg(strMessage);
                return false;
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// Builds one exec_sql_input naming a database, a catalog query and all form values,
        /// serialises it to JSON with Json.NET and posts it through GetResultFromWebapi. Text
        /// fields are trimmed and passed through ConvertAsciiToUnicode; the phone lookups send
        /// their raw EditValue.
        /// </summary>
        private bool Save()
        {
            FormPlugin.exec_sql_input ai = new FormPlugin.exec_sql_input();
            ai.db_name = TextCatalog.Get(975675510);
            ai.query = TextCatalog.Get(975687881);
            ai.add_param(TextCatalog.Get(975676406), TextCatalog.Get(975676409), 50, FormPlugin.com_regno);
            ai.add_param(TextCatalog.Get(975676394), TextCatalog.Get(975676409), 50, base.Conn.Database);
            ai.add_param(TextCatalog.Get(975676187), TextCatalog.Get(975676409), 50, FormPlugin.com_server);
            ai.add_param(TextCatalog.Get(975690943), TextCatalog.Get(975676409), 50, this.regNoFlag);
            ai.add_param(TextCatalog.Get(975690927), TextCatalog.Get(975676409), 50, FormPlugin.com_regno);
            ai.add_param(TextCatalog.Get(975690969), TextCatalog.Get(975676409), 50, this.ConvertAsciiToUnicode(this.txtFirstName.Text.Trim()));
            ai.add_param(TextCatalog.Get(975690957), TextCatalog.Get(975676409), 50, this.ConvertAsciiToUnicode(this.txtLastName.Text.Trim()));
            ai.add_param(TextCatalog.Get(975691004), TextCatalog.Get(975676409), 50, this.ConvertAsciiToUnicode(this.txtDistrict.Text.Trim()));
            ai.add_param(TextCatalog.Get(975690991), TextCatalog.Get(975676409), 200, this.ConvertAsciiToUnicode(this.txtEmail.Text.Trim()));
            // ToString is safe here only because IsValidTextboxes has already rejected a country
            // or gender in FormPlugin.NULL.
            ai.add_param(TextCatalog.Get(975690770), TextCatalog.Get(975676409), 50, this.luCountry.EditValue.ToString());
            ai.add_param(TextCatalog.Get(975690760), TextCatalog.Get(975676409), 50, this.luGender.EditValue.ToString());
            ai.add_param(TextCatalog.Get(975690798), TextCatalog.Get(975676409), 50, this.ConvertAsciiToUnicode(this.txtFirstName.Text.Trim()));
            ai.add_param(TextCatalog.Get(975690841), TextCatalog.Get(975676409), 500, this.ConvertAsciiToUnicode(this.txtMgrName.Text.Trim()));
            ai.add_param(TextCatalog.Get(975690868), TextCatalog.Get(975676409), 50, TextCatalog.Get(975670051));
            // The user ID is the only parameter given a different type name and a size of 0; all
            // the others share one type name with an explicit length.
            ai.add_param(TextCatalog.Get(975675106), TextCatalog.Get(975690863), 0, FormPlugin.UserID);
            ai.add_param(TextCatalog.Get(975691157), TextCatalog.Get(975676409), 50, FormPlugin.UserLoginName);
            ai.add_param(TextCatalog.Get(975691150), TextCatalog.Get(975676409), 50, this.luPhone1Ids.EditValue);
            ai.add_param(TextCatalog.Get(975691172), TextCatalog.Get(975676409), 50, this.txtPhone1.Text.Trim());
            ai.add_param(TextCatalog.Get(975691229), TextCatalog.Get(975676409), 50, this.txtPhone1Ids.Text.Trim());
            ai.add_param(TextCatalog.Get(975691208), TextCatalog.Get(975676409), 50, this.luPhone2Ids.EditValue);
            ai.add_param(TextCatalog.Get(975691246), TextCatalog.Get(975676409), 50, this.txtPhone2.Text.Trim());
            ai.add_param(TextCatalog.Get(975691015), TextCatalog.Get(975676409), 50, this.txtPhone2Ids.Text.Trim());
            ai.add_param(TextCatalog.Get(975691058), TextCatalog.Get(975676409), 50, this.luPhone3Ids.EditValue);
            ai.add_param(TextCatalog.Get(975691048), TextCatalog.Get(975676409), 50, this.txtPhone3.Text.Trim());
            ai.add_param(TextCatalog.Get(975691073), TextCatalog.Get(975676409), 50, this.txtPhone3Ids.Text.Trim());

            string result = FormPlugin.GetResultFromWebapi(TextCatalog.Get(975676170), JsonConvert.SerializeObject(ai), TextCatalog.Get(975691132), false);

            // The parameter list and query are cleared once the call returns, so the object no
            // longer holds the submitted values.
            if (ai.sql_params != null)
            {
                ai.sql_params.Clear();
            }
            ai.query = string.Empty;

            // Failure is recognised only by an exact match with the catalog string that
            // btnOk_Click also throws as its exception text; any other response, including an
            // empty one, counts as success.
            if (result == TextCatalog.Get(975675458))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Sends the same database name and the same company-identifying parameters (registration
        /// number, current database name, server) as the start of Save, but with a different query
        /// and web API path, and judges the result by the same failure string.
        /// </summary>
        private bool Del()
        {
            FormPlugin.exec_sql_input ai = new FormPlugin.exec_sql_input();
            ai.db_name = TextCatalog.Get(975675510);
            ai.query = TextCatalog.Get(975691479);
            ai.add_param(TextCatalog.Get(975676406), TextCatalog.Get(975676409), 50, FormPlugin.com_regno);
            ai.add_param(TextCatalog.Get(975676394), TextCatalog.Get(975676409), 50, base.Conn.Database);
            ai.add_param(TextCatalog.Get(975676187), TextCatalog.Get(975676409), 50, FormPlugin.com_server);

            string result = FormPlugin.GetResultFromWebapi(TextCatalog.Get(975676170), JsonConvert.SerializeObject(ai), TextCatalog.Get(975691657), false);

            if (ai.sql_params != null)
            {
                ai.sql_params.Clear();
            }
            ai.query = string.Empty;

            if (result == TextCatalog.Get(975675458))
                return false;
            else
                return true;
        }

        /// <summary>
        /// The Delete button clears all three parts of phone row 2 together, so the row becomes
        /// fully empty and passes the all-or-nothing check in IsValidTextboxes. Row 1 has no such
        /// button because it is mandatory.
        /// </summary>
        private void luPhone2Ids_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                this.luPhone2Ids.EditValue = DBNull.Value;
                this.txtPhone2.EditValue = DBNull.Value;
                this.txtPhone2Ids.EditValue = DBNull.Value;
            }
        }

        /// <summary>
        /// Row 3 works the same way as row 2: all three parts are reset to DBNull.
        /// </summary>
        private void luPhone3Ids_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                this.luPhone3Ids.EditValue = DBNull.Value;
                this.txtPhone3.EditValue = DBNull.Value;
                this.txtPhone3Ids.EditValue = DBNull.Value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only if it was
            // ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it builds the controls, binds the lookup columns to the catalog-named
        /// value and display members, wires the event handlers, and sets btnOk and btnCancel as the
        /// accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.pMain = new System.Windows.Forms.Panel();
            this.lblAuthority = new DevExpress.XtraEditors.LabelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.luGender = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDister = new DevExpress.XtraEditors.LabelControl();
            this.luCountry = new DevExpress.XtraEditors.LookUpEdit();
            this.lblArea = new DevExpress.XtraEditors.LabelControl();
            this.lblApparCorpName = new DevExpress.XtraEditors.LabelControl();
            this.txtDistrict = new DevExpress.XtraEditors.TextEdit();
            this.txtFirstName = new DevExpress.XtraEditors.TextEdit();
            this.lblFirstName = new DevExpress.XtraEditors.LabelControl();
            this.lblMgrName = new DevExpress.XtraEditors.LabelControl();
            this.lblRegno = new DevExpress.XtraEditors.LabelControl();
            this.txtRegno = new DevExpress.XtraEditors.TextEdit();
            this.txtLastName = new DevExpress.XtraEditors.TextEdit();
            this.lblLastName = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtMgrName = new DevExpress.XtraEditors.MemoEdit();
            this.lblListHelp = new DevExpress.XtraEditors.LabelControl();
            this.luPhone1Ids = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPhone1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone2 = new DevExpress.XtraEditors.TextEdit();
            this.lblPhone2 = new DevExpress.XtraEditors.LabelControl();
            this.luPhone2Ids = new DevExpress.XtraEditors.LookUpEdit();
            this.txtPhone3 = new DevExpress.XtraEditors.TextEdit();
            this.lblPhone3 = new DevExpress.XtraEditors.LabelControl();
            this.luPhone3Ids = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPhoneHelp = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone1Ids = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone2Ids = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone3Ids = new DevExpress.XtraEditors.TextEdit();
            this.pMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMgrName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPhone1Ids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPhone2Ids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPhone3Ids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone1Ids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone2Ids.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone3Ids.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMain.Controls.Add(this.lblAuthority);
            this.pMain.Controls.Add(this.btnDelete);
            this.pMain.Controls.Add(this.btnCancel);
            this.pMain.Controls.Add(this.btnOk);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pMain.Location = new System.Drawing.Point(0, 406);
            this.pMain.Name = TextCatalog.Get(975671304);
            this.pMain.Size = new System.Drawing.Size(556, 49);
            this.pMain.TabIndex = 17;
            // 
            // lblAuthority
            // 
            this.lblAuthority.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.lblAuthority.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAuthority.Location = new System.Drawing.Point(11, 17);
            this.lblAuthority.Name = TextCatalog.Get(975691720);
            this.lblAuthority.Size = new System.Drawing.Size(192, 13);
            this.lblAuthority.TabIndex = 201;
            this.lblAuthority.Text = TextCatalog.Get(975691768);
            this.lblAuthority.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(349, 12);
            this.btnDelete.Name = TextCatalog.Get(975691758);
            this.btnDelete.Size = new System.Drawing.Size(102, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = TextCatalog.Get(975691545);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(457, 12);
            this.btnCancel.Name = TextCatalog.Get(975672507);
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = TextCatalog.Get(975671355);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(209, 12);
            this.btnOk.Name = TextCatalog.Get(975671338);
            this.btnOk.Size = new System.Drawing.Size(134, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = TextCatalog.Get(975678809);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // luGender
            // 
            this.luGender.Location = new System.Drawing.Point(359, 103);
            this.luGender.Name = TextCatalog.Get(975691576);
            this.luGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luGender.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(TextCatalog.Get(975671579), TextCatalog.Get(975691602))});
            this.luGender.Properties.DisplayMember = TextCatalog.Get(975671579);
            this.luGender.Properties.NullText = "";
            this.luGender.Properties.ValueMember = TextCatalog.Get(975671601);
            this.luGender.Size = new System.Drawing.Size(158, 20);
            this.luGender.TabIndex = 6;
            // 
            // lblDister
            // 
            this.lblDister.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.lblDister.Location = new System.Drawing.Point(283, 106);
            this.lblDister.Name = TextCatalog.Get(975691637);
            this.lblDister.Size = new System.Drawing.Size(70, 13);
            this.lblDister.TabIndex = 200;
            this.lblDister.Text = TextCatalog.Get(975691616);
            // 
            // luCountry
            // 
            this.luCountry.Location = new System.Drawing.Point(359, 81);
            this.luCountry.Name = TextCatalog.Get(975689871);
            this.luCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCountry.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(TextCatalog.Get(975671579), TextCatalog.Get(975691602))});
            this.luCountry.Properties.DisplayMember = TextCatalog.Get(975671579);
            this.luCountry.Properties.NullText = "";
            this.luCountry.Properties.ValueMember = TextCatalog.Get(975671601);
            this.luCountry.Size = new System.Drawing.Size(158, 20);
            this.luCountry.TabIndex = 5;
            this.luCountry.EditValueChanged += new System.EventHandler(this.ApparCorpName_EditValueChanged);
            // 
            // lblArea
            // 
            this.lblArea.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.lblArea.Location = new System.Drawing.Point(288, 84);
            this.lblArea.Name = TextCatalog.Get(975689913);
            this.lblArea.Size = new System.Drawing.Size(65, 13);
            this.lblArea.TabIndex = 199;
            this.lblArea.Text = TextCatalog.Get(975689940);
            // 
            // lblApparCorpName
            // 
            this.lblApparCorpName.Location = new System.Drawing.Point(316, 40);
            this.lblApparCorpName.Name = TextCatalog.Get(975689973);
            this.lblApparCorpName.Size = new System.Drawing.Size(37, 13);
            this.lblApparCorpName.TabIndex = 198;
            this.lblApparCorpName.Text = TextCatalog.Get(975689953);
            // 
            // txtDistrict
            // 
            this.txtDistrict.Location = new System.Drawing.Point(359, 37);
            this.txtDistrict.Name = TextCatalog.Get(975689756);
            this.txtDistrict.Size = new System.Drawing.Size(158, 20);
            this.txtDistrict.TabIndex = 3;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(99, 59);
            this.txtFirstName.Name = TextCatalog.Get(975689742);
            this.txtFirstName.Size = new System.Drawing.Size(158, 20);
            this.txtFirstName.TabIndex = 1;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(62, 62);
            this.lblFirstName.Name = TextCatalog.Get(975671394);
            this.lblFirstName.Size = new System.Drawing.Size(31, 13);
            this.lblFirstName.TabIndex = 189;
            this.lblFirstName.Text = TextCatalog.Get(975689777);
            // 
            // lblMgrName
            // 
            this.lblMgrName.Location = new System.Drawing.Point(99, 106);
            this.lblMgrName.Name = TextCatalog.Get(975689774);
            this.lblMgrName.Size = new System.Drawing.Size(101, 13);
            this.lblMgrName.TabIndex = 192;
            this.lblMgrName.Text = TextCatalog.Get(975689818);
            // 
            // lblRegno
            // 
            this.lblRegno.Location = new System.Drawing.Point(24, 40);
            this.lblRegno.Name = TextCatalog.Get(975671741);
            this.lblRegno.Size = new System.Drawing.Size(69, 13);
            this.lblRegno.TabIndex = 197;
            this.lblRegno.Text = TextCatalog.Get(975689837);
            // 
            // txtRegno
            // 
            this.txtRegno.Location = new System.Drawing.Point(99, 37);
            this.txtRegno.Name = TextCatalog.Get(975690124);
            this.txtRegno.Properties.ReadOnly = true;
            this.txtRegno.Size = new System.Drawing.Size(158, 20);
            this.txtRegno.TabIndex = 0;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(99, 81);
            this.txtLastName.Name = TextCatalog.Get(975690174);
            this.txtLastName.Size = new System.Drawing.Size(158, 20);
            this.txtLastName.TabIndex = 2;
            this.txtLastName.Visible = false;
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(7, 84);
            this.lblLastName.Name = TextCatalog.Get(975690157);
            this.lblLastName.Size = new System.Drawing.Size(86, 13);
            this.lblLastName.TabIndex = 203;
            this.lblLastName.Text = TextCatalog.Get(975690204);
            this.lblLastName.Visible = false;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(310, 62);
            this.lblEmail.Name = TextCatalog.Get(975671953);
            this.lblEmail.Size = new System.Drawing.Size(43, 13);
            this.lblEmail.TabIndex = 206;
            this.lblEmail.Text = TextCatalog.Get(975690211);
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(359, 59);
            this.txtEmail.Name = TextCatalog.Get(975690012);
            this.txtEmail.Size = new System.Drawing.Size(158, 20);
            this.txtEmail.TabIndex = 4;
            // 
            // txtMgrName
            // 
            this.txtMgrName.Location = new System.Drawing.Point(99, 125);
            this.txtMgrName.Name = TextCatalog.Get(975689998);
            this.txtMgrName.Size = new System.Drawing.Size(418, 45);
            this.txtMgrName.TabIndex = 7;
            // 
            // lblListHelp
            // 
            this.lblListHelp.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblListHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblListHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblListHelp.Location = new System.Drawing.Point(24, 12);
            this.lblListHelp.Name = TextCatalog.Get(975671590);
            this.lblListHelp.Size = new System.Drawing.Size(493, 13);
            this.lblListHelp.TabIndex = 207;
            this.lblListHelp.Text = TextCatalog.Get(975690046);
            // 
            // luPhone1Ids
            // 
            this.luPhone1Ids.Location = new System.Drawing.Point(99, 210);
            this.luPhone1Ids.Name = TextCatalog.Get(975690375);
            this.luPhone1Ids.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luPhone1Ids.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(TextCatalog.Get(975671579), TextCatalog.Get(975671552))});
            this.luPhone1Ids.Properties.DisplayMember = TextCatalog.Get(975671579);
            this.luPhone1Ids.Properties.NullText = "";
            this.luPhone1Ids.Properties.NullValuePrompt = TextCatalog.Get(975671552);
            this.luPhone1Ids.Properties.NullValuePromptShowForEmptyValue = true;
            this.luPhone1Ids.Properties.ShowNullValuePromptWhenFocused = true;
            this.luPhone1Ids.Properties.ValueMember = TextCatalog.Get(975671601);
            this.luPhone1Ids.Size = new System.Drawing.Size(138, 20);
            this.luPhone1Ids.TabIndex = 8;
            // 
            // lblPhone1
            // 
            this.lblPhone1.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.lblPhone1.Location = new System.Drawing.Point(24, 191);
            this.lblPhone1.Name = TextCatalog.Get(975671222);
            this.lblPhone1.Size = new System.Drawing.Size(211, 13);
            this.lblPhone1.TabIndex = 210;
            this.lblPhone1.Text = TextCatalog.Get(975690417);
            // 
            // txtPhone1
            // 
            this.txtPhone1.Location = new System.Drawing.Point(243, 210);
            this.txtPhone1.Name = TextCatalog.Get(975690476);
            this.txtPhone1.Properties.Mask.EditMask = TextCatalog.Get(975690245);
            this.txtPhone1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPhone1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPhone1.Properties.NullValuePrompt = TextCatalog.Get(975673998);
            this.txtPhone1.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtPhone1.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtPhone1.Size = new System.Drawing.Size(134, 20);
            this.txtPhone1.TabIndex = 9;
            // 
            // txtPhone2
            // 
            this.txtPhone2.Location = new System.Drawing.Point(243, 255);
            this.txtPhone2.Name = TextCatalog.Get(975690251);
            this.txtPhone2.Properties.Mask.EditMask = TextCatalog.Get(975690245);
            this.txtPhone2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPhone2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPhone2.Properties.NullValuePrompt = TextCatalog.Get(975673998);
            this.txtPhone2.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtPhone2.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtPhone2.Size = new System.Drawing.Size(134, 20);
            this.txtPhone2.TabIndex = 12;
            // 
            // lblPhone2
            // 
            this.lblPhone2.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.lblPhone2.Location = new System.Drawing.Point(24, 236);
            this.lblPhone2.Name = TextCatalog.Get(975690276);
            this.lblPhone2.Size = new System.Drawing.Size(208, 13);
            this.lblPhone2.TabIndex = 215;
            this.lblPhone2.Text = TextCatalog.Get(975690335);
            // 
            // luPhone2Ids
            // 
            this.luPhone2Ids.Location = new System.Drawing.Point(99, 255);
            this.luPhone2Ids.Name = TextCatalog.Get(975690636);
            this.luPhone2Ids.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.luPhone2Ids.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(TextCatalog.Get(975671579), TextCatalog.Get(975671552))});
            this.luPhone2Ids.Properties.DisplayMember = TextCatalog.Get(975671579);
            this.luPhone2Ids.Properties.NullText = "";
            this.luPhone2Ids.Properties.NullValuePrompt = TextCatalog.Get(975671552);
            this.luPhone2Ids.Properties.NullValuePromptShowForEmptyValue = true;
            this.luPhone2Ids.Properties.ShowNullValuePromptWhenFocused = true;
            this.luPhone2Ids.Properties.ValueMember = TextCatalog.Get(975671601);
            this.luPhone2Ids.Size = new System.Drawing.Size(138, 20);
            this.luPhone2Ids.TabIndex = 11;
            this.luPhone2Ids.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.luPhone2Ids_ButtonClick);
            // 
            // txtPhone3
            // 
            this.txtPhone3.Location = new System.Drawing.Point(243, 300);
            this.txtPhone3.Name = TextCatalog.Get(975690662);
            this.txtPhone3.Properties.Mask.EditMask = TextCatalog.Get(975690245);
            this.txtPhone3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPhone3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPhone3.Properties.NullValuePrompt = TextCatalog.Get(975673998);
            this.txtPhone3.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtPhone3.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtPhone3.Size = new System.Drawing.Size(134, 20);
            this.txtPhone3.TabIndex = 15;
            // 
            // lblPhone3
            // 
            this.lblPhone3.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.lblPhone3.Location = new System.Drawing.Point(24, 281);
            this.lblPhone3.Name = TextCatalog.Get(975690719);
            this.lblPhone3.Size = new System.Drawing.Size(214, 13);
            this.lblPhone3.TabIndex = 219;
            this.lblPhone3.Text = TextCatalog.Get(975690698);
            // 
            // luPhone3Ids
            // 
            this.luPhone3Ids.Location = new System.Drawing.Point(99, 300);
            this.luPhone3Ids.Name = TextCatalog.Get(975690533);
            this.luPhone3Ids.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.luPhone3Ids.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(TextCatalog.Get(975671579), TextCatalog.Get(975671552))});
            this.luPhone3Ids.Properties.DisplayMember = TextCatalog.Get(975671579);
            this.luPhone3Ids.Properties.NullText = "";
            this.luPhone3Ids.Properties.NullValuePrompt = TextCatalog.Get(975671552);
            this.luPhone3Ids.Properties.NullValuePromptShowForEmptyValue = true;
            this.luPhone3Ids.Properties.ShowNullValuePromptWhenFocused = true;
            this.luPhone3Ids.Properties.ValueMember = TextCatalog.Get(975671601);
            this.luPhone3Ids.Size = new System.Drawing.Size(138, 20);
            this.luPhone3Ids.TabIndex = 14;
            this.luPhone3Ids.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.luPhone3Ids_ButtonClick);
            // 
            // lblPhoneHelp
            // 
            this.lblPhoneHelp.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblPhoneHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblPhoneHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPhoneHelp.Location = new System.Drawing.Point(24, 338);
            this.lblPhoneHelp.Name = TextCatalog.Get(975671079);
            this.lblPhoneHelp.Size = new System.Drawing.Size(493, 52);
            this.lblPhoneHelp.TabIndex = 221;
            this.lblPhoneHelp.Text = TextCatalog.Get(975690591);
            // 
            // txtPhone1Ids
            // 
            this.txtPhone1Ids.Location = new System.Drawing.Point(383, 210);
            this.txtPhone1Ids.Name = TextCatalog.Get(975684719);
            this.txtPhone1Ids.Properties.NullValuePrompt = TextCatalog.Get(975674074);
            this.txtPhone1Ids.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtPhone1Ids.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtPhone1Ids.Size = new System.Drawing.Size(134, 20);
            this.txtPhone1Ids.TabIndex = 10;
            // 
            // txtPhone2Ids
            // 
            this.txtPhone2Ids.Location = new System.Drawing.Point(383, 255);
            this.txtPhone2Ids.Name = TextCatalog.Get(975685018);
            this.txtPhone2Ids.Properties.NullValuePrompt = TextCatalog.Get(975674074);
            this.txtPhone2Ids.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtPhone2Ids.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtPhone2Ids.Size = new System.Drawing.Size(134, 20);
            this.txtPhone2Ids.TabIndex = 13;
            // 
            // txtPhone3Ids
            // 
            this.txtPhone3Ids.Location = new System.Drawing.Point(383, 300);
            this.txtPhone3Ids.Name = TextCatalog.Get(975685045);
            this.txtPhone3Ids.Properties.NullValuePrompt = TextCatalog.Get(975674074);
            this.txtPhone3Ids.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtPhone3Ids.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtPhone3Ids.Size = new System.Drawing.Size(134, 20);
            this.txtPhone3Ids.TabIndex = 16;
            // 
            // CalleLioHolbuulahHuselt
            // 
            this.AcceptButton = this.btnOk;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(556, 455);
            this.Controls.Add(this.txtPhone3Ids);
            this.Controls.Add(this.txtPhone2Ids);
            this.Controls.Add(this.txtPhone1Ids);
            this.Controls.Add(this.lblPhoneHelp);
            this.Controls.Add(this.txtPhone3);
            this.Controls.Add(this.lblPhone3);
            this.Controls.Add(this.luPhone3Ids);
            this.Controls.Add(this.txtPhone2);
            this.Controls.Add(this.lblPhone2);
            this.Controls.Add(this.luPhone2Ids);
            this.Controls.Add(this.txtPhone1);
            this.Controls.Add(this.lblPhone1);
            this.Controls.Add(this.luPhone1Ids);
            this.Controls.Add(this.lblListHelp);
            this.Controls.Add(this.txtMgrName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.luGender);
            this.Controls.Add(this.lblDister);
            this.Controls.Add(this.luCountry);
            this.Controls.Add(this.lblArea);
            this.Controls.Add(this.lblApparCorpName);
            this.Controls.Add(this.txtDistrict);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.lblMgrName);
            this.Controls.Add(this.lblRegno);
            this.Controls.Add(this.txtRegno);
            this.Controls.Add(this.pMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = TextCatalog.Get(975685024);
            this.ShowIcon = false;
            this.Text = TextCatalog.Get(975685061);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MerchantHolbohHuselt_FormClosed);
            this.Load += new System.EventHandler(this.MerchantHolbohHuselt_Load);
            this.Shown += new System.EventHandler(this.MerchantHolbohHuselt_Shown);
            this.pMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.luGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMgrName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPhone1Ids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPhone2Ids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPhone3Ids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone1Ids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone2Ids.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone3Ids.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private sealed partial class DistrictLoadContext
        {
            /// <summary>
            /// This list starts out null for each district load request and belongs to that one
            /// request.
            /// </summary>
            public List<AlreRen_DistrictSoum> districts;
            /// <summary>
            /// This is the form that the district callbacks act on.
            /// </summary>
            public CalleLioHolbuulahHuselt owner;
        }

        private sealed partial class SaveContext
        {
            /// <summary>
            /// The Shown handler sets this to empty before loading starts.
            /// </summary>
            public string pendingRegno;
            /// <summary>
            /// This is the form that the load callbacks report back to.
            /// </summary>
            public CalleLioHolbuulahHuselt form;
        }
    }
}
