/*
 * Runs the request dialog from first display to close. When shown, it builds the lookup tables in
 * the shared DataSet, fetches any stored request through WebAPIService.SEND_FORM, and then either
 * fills the fields for editing or prefills a new form. Choosing a region makes an HTTP call that
 * fills the payment-type list. Save runs Validate and then SEND_INSERT inside ShowLoading, and
 * delete runs KILL_FORM after a Yes answer; both success handlers set IsDBChanged and close with
 * DialogResult.OK. ARG17 is set by the register-number checks at load and again in Validate, and
 * SEND_INSERT sends the value left by the last check.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace AlroVik
{
    public partial class CalleLioHolbuulahHuselt : FormPlugin
    {
        /// <summary>
        /// Only assigned when a stored request row is loaded in the Shown handler; for a new form
        /// it keeps its default of false.
        /// </summary>
        bool changed_org_service;   // Үйлчилгээ байгууллагын мэдээлэл өөрчлөгдсөн эсэхийг шалгах утга.
        /// <summary>
        /// Set to true only in the Shown branch taken when no stored request row came back.
        /// </summary>
        bool isNew;                 // Шинээр маягт оруулж байгаа эсэх

        /// <summary>
        /// One DataSet holds every table this form reads: the two lookups built in Shown, the
        /// payer-type table, the stored request and the bank-account check, each found by its table
        /// name.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Name of the table read for a stored request after WebAPIService.SEND_FORM; the Shown
        /// handler treats a first row there as an existing request to edit.
        /// </summary>
        string TABLE_SEND_REQUEST_SELECT = "SELECT_SEND_REQUEST_FORM";
        /// <summary>
        /// Filled by one query in Shown and bound to all three payer-type combos, so the three rows
        /// choose from the same list.
        /// </summary>
        string TABLE_PAYMENT = "Payment";
        string TABLE_PROVINCECITY = "ProvinceCity";
        string TABLE_PAYMENT_TYPE = "PaymentType";
        /// <summary>
        /// Register-number kind sent to the server as ARG17: a 7-digit number keeps "РД", and a
        /// 10-character number that passes CheckRegno switches it to the legal-entity value, which
        /// also makes the description field required.
        /// </summary>
        string ARG17 = "РД";
        /// <summary>
        /// Receives payment_type_id from a stored request row; it is assigned only in the edit
        /// branch of the Shown handler.
        /// </summary>
        string paymentTypeId = string.Empty;

        /// <summary>
        /// The region's payment types come from the Orion web API; the stored request is read with
        /// this organisation's code, database and host, the same three that KILL_FORM sends.
        /// </summary>
        string WEBADDRESS => orion_webapi_url;
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        string loginString => JsonConvert.SerializeObject(new { XCODE = com_regno, DBNAME = Conn.Database, HOST_NAME = com_server });
        string SQL_WAREHOUSE_SELECT = "SELECT [address] AS other_information FROM [dbo].[warehouses] WHERE [id] = ";
        string SQL_CLIENT_BANK_SELECT = "SELECT * FROM [dbo].[client_bank_accounts] WHERE [register_number] = @XCODE";
        string TABLE_BANK = "Bank";
        string TABLE_SEND_REQUEST_INSERT = "SendRequestDB";

        void WriteInFile(string name, string stackTrace, string message, string time)
        {
            System.IO.File.AppendAllText(name + ".log", time + "\t" + message + Environment.NewLine + stackTrace + Environment.NewLine);
        }

        public CalleLioHolbuulahHuselt()
        {
            InitializeComponent();
            // The save icon is loaded from the shared resource manager under the key "save".
            btnSave.Image = (Image)PluginInterface._static.rm.GetObject("save");
        }

        private void CalleLioHolbuulahHuselt_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// All setup runs after the form is first displayed, so its message boxes and loading
        /// indicator appear over the visible dialog; every early return sets DialogResult.Cancel,
        /// which closes the dialog.
        /// </summary>
        private void CalleLioHolbuulahHuselt_Shown(object sender, EventArgs e)
        {
            DataRow dr;

            // The province and payment-type tables get ARG01 and ARG02 columns to match the
            // ValueMember and DisplayMember set on the combos in the designer.
            DataTable provinceCity = new DataTable(TABLE_PROVINCECITY);
            provinceCity.Columns.Add("ARG01", typeof(string));
            provinceCity.Columns.Add("ARG02", typeof(string));
            ds.Tables.Add(provinceCity);
            DataTable paymentType = new DataTable(TABLE_PAYMENT_TYPE);
            paymentType.Columns.Add("ARG01", typeof(string));
            paymentType.Columns.Add("ARG02", typeof(string));
            ds.Tables.Add(paymentType);

            // The payer types are read into the TABLE_PAYMENT table, which the three payer-type
            // combos below then share as their data source.
            DBRes.Fill(ds, "select * from [dbo].[service_tables] where table_name = 'LookUpService.PaymentType'", TABLE_PAYMENT);
            luePendingStatus.Properties.DataSource = ds.Tables[TABLE_PAYMENT];
            luPaymentOrg.Properties.DataSource = ds.Tables[TABLE_PAYMENT];
            LUPayment.Properties.DataSource = ds.Tables[TABLE_PAYMENT];

            // If this lookup returns any row, the dialog tells the user the organization is
            // already registered and closes with Cancel.
            DBRes.Fill(ds, "SELECT XREGNO FROM ORG where asset_gid = ", "SEND_REQUEST_FORM");
            if (ds.Tables["SEND_REQUEST_FORM"].Rows.Count > 0)
            {
                MessageBox.Show(this, "Байгууллагын мэдээлэл бүртгэлтэй байна!");
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // txt3 is read-only in the designer, so the register number checked below and sent by
            // SEND_INSERT is always com_regno.
            txt3.EditValue = FormPlugin.com_regno;

            bool isAssign = false;
            // A true result from WebAPIService.SEND_FORM closes the dialog with Cancel; otherwise
            // ds is read below for TABLE_SEND_REQUEST_SELECT.
            ShowLoading(() => { isAssign = WebAPIService.SEND_FORM(loginString, ds); });
            if (isAssign)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // The region combo is bound before the edit branch sets its EditValue, so that value
            // can be matched against the list and its change handler can load the payment types.
            sleEdt_Cure.Properties.DataSource = ds.Tables[TABLE_PROVINCECITY];

            if (ds.Tables[TABLE_SEND_REQUEST_SELECT].Rows.Count > 0)
            {
                dr = ds.Tables[TABLE_SEND_REQUEST_SELECT].Rows[0];
                btnOrganizationDel.Enabled = true;
                this.Text = "Холбогдох байгууллагын мэдээлэл засварлах";
                btnSave.Text = "Мэдээлэл хадгалах";
                // Each column is copied with ToString, so a DBNull column leaves its field as an
                // empty string.
                this.txt2.Text = dr["ARG02"].ToString();
                this.txtDescription.Text = dr["description"].ToString();
                txt5.Text = dr["telephone_number1"].ToString();
                // Setting this value raises sleEdt_Cure_EditValueChanged, which requests the
                // payment types for the chosen region and then chooses the stored one.
                paymentTypeId = dr["payment_type_id"].ToString();
                sleEdt_Cure.EditValue = dr["province_city_id"].ToString();
                this.memoEdit2.Text = dr["other_information"].ToString();
                this.txt4.Text = dr["address"].ToString();
                luePendingStatus.EditValue = dr["person_type_id"].ToString();
                this.txtStateRegister.Text = dr["state_register"].ToString();
                this.txtEMail.Text = dr["mobile_phone2"].ToString();
                this.luPaymentOrg.EditValue = dr["person_subtype_id"].ToString();
                this.txtMobilePhone.Text = dr["mobile_phone"].ToString();
                this.txtMobilePhone2.Text = dr["paymentee_person_type_id"].ToString();
                this.LUPayment.EditValue = dr["person_subtype_id1"].ToString();
                this.txtMobilePhone1.Text = dr["mobile_phone1"].ToString();
                this.txtOtherInformation.Text = dr["other_information1"].ToString();
                changed_org_service = Convert.ToBoolean(dr["changed_org_servcie"]);


                // A stored request falls into one of three states: unchanged keeps save enabled
                // under a new label with a red note; changed with non-empty file_content disables
                // both save and delete and asks the user to cancel; changed without a file
                // disables save while the finance staff check the request.
                if (!changed_org_service)
                {
                    btnSave.Text = "Хуучин маягтаар хадгалах";
                    lblErrOrgNoChange.Text = "Хүсэлтийн маягт хадгалагдсан байна";
                    lblErrOrgNoChange.ForeColor = Color.Red;
                    lblErrOrgNoChange.Visible = true;
                }
                else if (!NULL.Contains(dr["file_content"]) && dr["file_content"].ToString() != string.Empty)
                {
                    btnSave.Enabled = false;
                    btnOrganizationDel.Enabled = false;
                    lblErrOrgNoChange.Text = "Хүсэлтээ цуцлана уу!";
                    lblErrOrgNoChange.ForeColor = Color.Blue;
                    lblErrOrgNoChange.Visible = true;
                }
                else
                {
                    btnSave.Enabled = false;
                    lblErrOrgNoChange.Text = "Санхүүгийн ажилтан хүсэлт шалгаж байгаа учраас өөрчлөлт хадгалах боломжгүй!";
                    lblErrOrgNoChange.ForeColor = Color.Blue;
                    lblErrOrgNoChange.Visible = true;
                }

            }
            else
            {
                // New form: the title and button text are reset and the fields are prefilled from
                // the organization and warehouse lookups.
                isNew = true;
                this.Text = "Процессингний төлбөр төлөгчийн мэдээлэл хүсэлтийн маягт оруулах";
                btnSave.Text = "Хүсэлт хадгалах";

                // The name and phone fields are prefilled from the company's row of ORG.
                DBRes.AddParam(new SqlParameter("@XCODE", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_regno;
                DBRes.Fill(ds, "SELECT XREGNO, XLABEL AS ARG02, telephone_number1, id from org where XCODE = @XCODE", "SEND_REQUEST_FORM");
                txt2.EditValue = ds.Tables["SEND_REQUEST_FORM"].Rows[0]["ARG02"];
                txt5.EditValue = ds.Tables["SEND_REQUEST_FORM"].Rows[0]["telephone_number1"];

                // The active warehouse id is appended to SQL_WAREHOUSE_SELECT, and
                // other_information from the first row prefills the memo.
                DBRes.Fill(ds, SQL_WAREHOUSE_SELECT + DefaultSettings.active_warehouse_id.ToString(), "SEND_REQUEST_FORM");
                memoEdit2.EditValue = ds.Tables["SEND_REQUEST_FORM"].Rows[0]["other_information"];
            }

            // ARG04 gathers error lines from the register-number rule: under 7 characters fails;
            // exactly 7 must all be digits and sets "РД"; exactly 10 must pass CheckRegno after
            // ConvertAsciiToUnicode; 8, 9 or more than 10 fails. Example: "12345a7" fails at index
            // 5, and the break adds the message only once.
            string ARG04 = string.Empty;
            if (txt3.Text.Trim().Length < 7)
            {
                ARG04 += "ГЭР болон ГЕРЭЭ регистрийн дугаар алдаатай байна" + "\n";
            }
            else if (txt3.Text.Trim().Length == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    char check = Convert.ToChar(txt3.Text.Trim()[i]);
                    if (check < '0' || check > '9')
                    {
                        ARG04 += "ГЭР болон ГЕРЭЭ регистрийн дугаар алдаатай байна" + "\n";
                        break;
                    }
                }
                ARG17 = "РД";
            }
            else if (txt3.Text.Trim().Length == 10)
            {
                if (!CheckRegno(ConvertAsciiToUnicode(txt3.Text.Trim())))
                {
                    ARG04 += "РД ийн төрөл либ дугаар зөрж байна" + "\n";
                }
                else
                {
                    ARG17 = "Хуулийн этгээдийн РД";
                }
            }
            else
            {
                ARG04 += "ГЭР болон ГЕРЭЭ регистрийн дугаар алдаатай байна" + "\n";
            }
            // Any register-number error is shown and the dialog closes, so the form never opens
            // with an invalid number.
            if (ARG04 != string.Empty)
            {
                MessageBox.Show(this, ARG04);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // Focus goes to the first field that still needs input: for a legal entity the empty
            // description first, then txt5 or txt4 when shorter than 8 characters; only the first
            // match is selected.
            if (ARG17 == "Хуулийн этгээдийн РД")
            {
                lblDescription.Visible = true;
                txtDescription.Visible = true;
                if (txtDescription.Text.Trim() == string.Empty)
                {
                    txtDescription.Select();
                    txtDescription.SelectAll();
                }
                else if (txt5.Text.Trim().Length < 8)
                {
                    txt5.Select();
                    txt5.SelectAll();
                }
                else if (txt4.Text.Trim().Length < 8)
                {
                    txt4.Select();
                    txt4.SelectAll();
                }
            }
            else
            {
                lblDescription.Visible = false;
                txtDescription.Visible = false;

                if (txt5.Text.Trim().Length < 8)
                {
                    txt5.Select();
                    txt5.SelectAll();
                }
                else if (txt4.Text.Trim().Length < 8)
                {
                    txt4.Select();
                    txt4.SelectAll();
                }
            }
            // isEditable comes from the base form; when it is false, save and delete are disabled
            // whatever request state was set above.
            if (!isEditable)
            {
                btnSave.Enabled = false;
                btnOrganizationDel.Enabled = false;
            }


            // isLoading is cleared only here, so the early returns above leave it unchanged.
            isLoading = false;
        }

        private void CalleLioHolbuulahHuselt_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// An empty region returns at once. Otherwise the first action fetches the data and the
        /// second binds it; the display Text, not the EditValue, is sent as the id.
        /// </summary>
        private void sleEdt_Cure_EditValueChanged(object sender, EventArgs e)
        {
            if (NULL.Contains(sleEdt_Cure.EditValue))
                return;

            DataTable zuragguud = null;
            ShowLoading(() =>
            {
                HttpResponseMessage responseMsg;
                try
                {
                    responseMsg = client.GetAsync(WEBADDRESS + "/Baiguullaga/GetBaigulagaByID?id=" + sleEdt_Cure.Text).Result;
                }
                catch (Exception err)
                {
                    // A network exception is logged through WriteInFile and the action returns,
                    // leaving zuragguud null, so the payment-type list keeps its earlier source; a
                    // non-success status returns the same way with no log.
                    WriteInFile("srvErr", err.StackTrace, err.Message, DateTime.Now.ToString());
                    return;
                }
                if (!responseMsg.IsSuccessStatusCode)
                {
                    return;
                }
                string result = responseMsg.Content.ReadAsStringAsync().Result;

                // The list is taken from the first child of the first child of "Response"; for
                // {"Response":{"Data":[...]}} First is the Data property and First.First is its
                // array.
                JObject OJSON = JObject.Parse(result);

                JToken ResponseToken = OJSON["Response"];

                if (ResponseToken.HasValues)
                {
                    zuragguud = JsonConvert.DeserializeObject<DataTable>(ResponseToken.First.First.ToString());
                }
            }, () =>
            {
                #region Мэдээлэл харуулах
                if (zuragguud != null)
                {
                    // Binding switches the payment-type combo to the DESC and ID fields of the
                    // returned items in place of the ARG02 and ARG01 set in the designer.
                    sleEdt_PaymentType.Properties.DisplayMember = "DESC";
                    sleEdt_PaymentType.Properties.ValueMember = "ID";
                    sleEdt_PaymentType.Properties.DataSource = zuragguud;
                    sleEdt_PaymentType.EditValue = paymentTypeId; // a stored request's payment type, once; another region starts empty
                    paymentTypeId = string.Empty;
                }
                #endregion
            });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // When Validate fails, its errors are already shown and nothing is sent.
            if (!Validate()) { return; }

            // SEND_INSERT runs inside the loading indicator, with SAVE_FORM_SUCCEED as the second
            // action.
            ShowLoading(() => SEND_INSERT(), () => SAVE_FORM_SUCCEED(), "Хүсэлтээ хадгалж байна.");

            //Server рүү хүсэлт явуулна         
        }

        private void btnOrganizationDel_Click(object sender, EventArgs e)
        {
            // Only a Yes answer continues to the delete call; any other answer leaves the form as
            // it is.
            if (MessageBox.Show(this, "Хүсэлтийн маягт устгах гэж байна, устгах уу?", "Мэдээлэл", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            ShowLoading(() => KILL_FORM(), () => DELETE_FORM_SUCCEED(), "Устгаж байна.");
        }

        private void LUPayment_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The Delete button on the third payer combo clears the combo and its two text boxes
            // together, which leaves that row fully empty; Validate accepts a fully empty row.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                LUPayment.EditValue = DBNull.Value;
                txtMobilePhone1.EditValue = DBNull.Value;
                txtOtherInformation.EditValue = DBNull.Value;
            }
        }

        /// <summary>
        /// All rules run and add their messages to one string, so the user sees every problem at
        /// once; the register check here also resets ARG17 for SEND_INSERT.
        /// </summary>
        private bool Validate()
        {
            string errormsg = string.Empty;

            if (txt3.Text.Trim().Length < 7)
            {
                errormsg += "ГЭР болон ГЕРЭЭ регистрийн дугаар алдаатай байна" + "\n";
            }
            else if (txt3.Text.Trim().Length == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    char check = Convert.ToChar(txt3.Text.Trim()[i]);
                    if (check < '0' || check > '9')
                    {
                        errormsg += "ГЭР болон ГЕРЭЭ регистрийн дугаар алдаатай байна" + "\n";
                        break;
                    }
                }
                ARG17 = "РД";
            }
            else if (txt3.Text.Trim().Length == 10)
            {
                if (!CheckRegno(ConvertAsciiToUnicode(txt3.Text.Trim())))
                {
                    errormsg += "РД ийн төрөл либ дугаар зөрж байна" + "\n";
                }
                else
                {
                    ARG17 = "Хуулийн этгээдийн РД";
                }
            }
            else
            {
                errormsg += "ГЭР болон ГЕРЭЭ регистрийн дугаар алдаатай байна" + "\n";
            }

            // The name in txt2 is required and may have at most 50 characters after trimming.
            if (txt2.Text.Trim() == string.Empty)
            {
                errormsg += "Мастер мэдээлэл сонгогдоогүй байна!" + "\n";
            }

            if (txt2.Text.Trim().Length > 50)
            {
                errormsg += "Мастер мэдээллийн урт 50 ААс хэтэрсан байна!" + "\n";
            }


            // The description is required only when the register number was accepted as a
            // legal-entity number.
            if (ARG17 == "Хуулийн этгээдийн РД" &&
                txtDescription.Text.Trim() == string.Empty)
            {
                errormsg += "Хувь хүний нэр заавал оруулах" + "\n";
            }

            // Only the length of the phone is checked, at least 8 characters after trimming; its
            // characters are not checked.
            if (txt5.Text.Trim().Length < 8)
            {
                errormsg += "Холбоо барих утас 8 оронтой тоо байхыг шаардсан болно" + "\n";
            }
            if (NULL.Contains(sleEdt_Cure.EditValue))
            {
                errormsg += "Хот/дүүрэг, сум/хороог оруулаагүй байна!" + "\n";
            }
            if (NULL.Contains(sleEdt_PaymentType.EditValue))
            {
                errormsg += "Төлбөрийн төрөл сонгоогүй байна" + "\n";
            }

            // The memo is required and allowed up to 499 characters after trimming.
            if (memoEdit2.Text.Trim() == string.Empty)
            {
                errormsg += "Дэлгэрэнгүй хаяг бичээгүй байна!" + "\n";
            }

            if (memoEdit2.Text.Trim().Length > 499)
            {
                errormsg += "Дэлгэрэнгүй хаяг дээд тал нь 499 тэмдэгт байх ёстой!" + "\n";
            }

            if (txt4.Text.Trim() == string.Empty)
            {
                errormsg += "E-mail хаяг бичээгүй байна!" + "\n";
            }

            if (txt4.Text.Trim() != string.Empty)
            {
                string pattern = @"^[a-z][a-z|0-9|]*([_][a-z|0-9]+)*([.][a-z|0-9]+([_][a-z|0-9]+)*)?@[a-z][a-z|0-9|]*\.([a-z][a-z|0-9]*(\.[a-z][a-z|0-9]*)?)$";
                if (!Regex.IsMatch(txt4.Text.Trim(), pattern, RegexOptions.IgnoreCase))
                {
                    errormsg += "E-mail хаяг формат оруулах ёстой. /эк. user123@mail.example/" + "\n";
                }
            }

            // XCODE must be added before the Fill that uses it; any bank row found for this
            // register number is an error, and the listed register numbers are refused only when
            // no bank row was found.
            DBRes.AddParam(new SqlParameter("XCODE", SqlDbType.NVarChar, 50)).Value = txt3.Text;
            DBRes.Fill(ds, SQL_CLIENT_BANK_SELECT, TABLE_BANK);
            if (ds.Tables[TABLE_BANK].Rows.Count > 0)
            {
                errormsg += "Мастер мэдээлэлтэй адил бичлгээр бүртгэсэн банкны данс олдлоо!" + "\n";
            }
            else if (txt3.Text == "BLOCKED_REGNO_1" || txt3.Text == "BLOCKED_REGNO_2" || txt3.Text == "BLOCKED_REGNO_3" || txt3.Text == "BLOCKED_REGNO_4" || txt3.Text == "BLOCKED_REGNO_5")
            {
                errormsg += "Энэ регистрийн дугаараар хүсэлт бүртгэх боломжгүй!" + "\n";
            }

            // The first payer row must have all three fields set, with the type chosen and both
            // text boxes filled.
            if (NULL.Contains(luePendingStatus.EditValue) || txtStateRegister.Text.Trim() == string.Empty || txtEMail.Text.Trim() == string.Empty)
            {
                errormsg += "Төлбөрийн төрөл 1 хоосон мэдээлэл байна!" + "\n";
            }
            // The second row may be fully empty or fully filled; a partial row fails. Example: a
            // chosen type with empty text boxes adds the error, and nothing at all passes.
            if (NULL.Contains(luPaymentOrg.EditValue) || txtMobilePhone.Text.Trim() == string.Empty || txtMobilePhone2.Text.Trim() == string.Empty)
            {
                if (!(NULL.Contains(luPaymentOrg.EditValue) && txtMobilePhone.Text.Trim() == string.Empty && txtMobilePhone2.Text.Trim() == string.Empty))
                {
                    errormsg += "Төлбөрийн төрөл 2 хоосон мэдээлэл байна!" + "\n";
                }
            }
            if (NULL.Contains(LUPayment.EditValue) || txtMobilePhone1.Text.Trim() == string.Empty || txtOtherInformation.Text.Trim() == string.Empty)
            {
                if (!(NULL.Contains(LUPayment.EditValue) && txtMobilePhone1.Text.Trim() == string.Empty && txtOtherInformation.Text.Trim() == string.Empty))
                {
                    errormsg += "Төлбөрийн төрөл 3 хоосон мэдээлэл байна!" + "\n";
                }
            }
            // No two chosen payer types may be equal; empty combos are skipped, so two empty rows
            // do not clash.
            if ((!NULL.Contains(luePendingStatus.EditValue) && !NULL.Contains(luPaymentOrg.EditValue) && luePendingStatus.EditValue.ToString() == luPaymentOrg.EditValue.ToString()) ||
                (!NULL.Contains(luePendingStatus.EditValue) && !NULL.Contains(LUPayment.EditValue) && luePendingStatus.EditValue.ToString() == LUPayment.EditValue.ToString()) ||
                (!NULL.Contains(luPaymentOrg.EditValue) && !NULL.Contains(LUPayment.EditValue) && luPaymentOrg.EditValue.ToString() == LUPayment.EditValue.ToString()))
            {
                errormsg += "Төлбөр төлөгчийн төрөл адилхан байж болохгүй!" + "\n";
            }

            if (errormsg != string.Empty)
            {
                // The errors are shown as one newline-separated message.
                SetOrShowErrMsg(errormsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Queues every field with webapi_add_sql_param and then sends them in one
        /// FORM_SEND_INSERT_EMD_SYSTEM call, returning its is_succeeded. It must run after
        /// Validate, which sets ARG17 and rejects the empty region and payment type that the
        /// ToString calls below would fail on.
        /// </summary>
        private bool SEND_INSERT()
        {    

            webapi_add_sql_param("XCODE", "ORG", 50, FormPlugin.com_regno);
            webapi_add_sql_param("DBNAME", "ORG", 50, Conn.Database);
            webapi_add_sql_param("HOST_NAME", "ORG", 50, FormPlugin.com_server);
            webapi_add_sql_param("ARG17", "ORG", 50, ARG17);
            webapi_add_sql_param("state_register", "ORG", 50, FormPlugin.com_regno);
            // Name, description, phone, address and memo text go through ConvertAsciiToUnicode;
            // the payer-row values are sent trimmed but not converted.
            webapi_add_sql_param("XNAME", "ORG", 50, ConvertAsciiToUnicode(txt2.Text.Trim()));
            webapi_add_sql_param("textbox2", "ORG", 50, ConvertAsciiToUnicode(txtDescription.Text.Trim()));
            webapi_add_sql_param("telephone_number1", "ORG", 50, ConvertAsciiToUnicode(txt5.Text.Trim()));
            webapi_add_sql_param("address", "ORG", 200, ConvertAsciiToUnicode(txt4.Text.Trim()));
            webapi_add_sql_param("province_city_id", "ORG", 50, sleEdt_Cure.EditValue.ToString());
            webapi_add_sql_param("payment_type_id", "ORG", 50, sleEdt_PaymentType.EditValue.ToString());
            webapi_add_sql_param("describtion", "ORG", 50, ConvertAsciiToUnicode(txt2.Text.Trim()));
            webapi_add_sql_param("other_information", "ORG", 500, ConvertAsciiToUnicode(memoEdit2.Text.Trim()));
            webapi_add_sql_param("CFDESC", "ORG", 50, "Tур ЭМД Хэрэглэгч");
            // The session user id and login name travel with the request along with the
            // organization fields.
            webapi_add_sql_param("Session_id", "UserId", 0, FormPlugin.UserID);
            webapi_add_sql_param("Session_LoginName", "UserName", 50, FormPlugin.UserLoginName);
            webapi_add_sql_param("person_type_id", "ORG", 50, luePendingStatus.EditValue);
            webapi_add_sql_param("mobile_phone", "ORG", 50, txtStateRegister.Text.Trim());
            webapi_add_sql_param("email", "ORG", 50, txtEMail.Text.Trim());
            webapi_add_sql_param("person_subtype_id", "ORG", 50, luPaymentOrg.EditValue);
            webapi_add_sql_param("mobile_phone1", "ORG", 50, txtMobilePhone.Text.Trim());
            webapi_add_sql_param("paymentee_person_type_id", "ORG", 50, txtMobilePhone2.Text.Trim());
            webapi_add_sql_param("person_subtype_id1", "ORG", 50, LUPayment.EditValue);
            webapi_add_sql_param("mobile_phone2", "ORG", 50, txtMobilePhone1.Text.Trim());
            webapi_add_sql_param("other_information1", "ORG", 50, txtOtherInformation.Text.Trim());

            if (!webapi_dbres_fill_full(new DataSet(), "FORM_SEND_INSERT_EMD_SYSTEM", false, TABLE_SEND_REQUEST_INSERT, "SEND_REQUEST_FORM", "result").is_succeeded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletion sends only the organization code, database name and host name, then reports the
        /// is_succeeded of the FORM_DELETE_EMD_SYSTEM call.
        /// </summary>
        private bool KILL_FORM()
        {
            webapi_add_sql_param("XCODE", "ORG", 50, FormPlugin.com_regno);
            webapi_add_sql_param("DBNAME", "ORG", 50, Conn.Database);
            webapi_add_sql_param("HOST_NAME", "ORG", 50, FormPlugin.com_server);

            if (!webapi_dbres_fill_full(new DataSet(), "FORM_DELETE_EMD_SYSTEM", false, TABLE_SEND_REQUEST_INSERT, "SEND_REQUEST_FORM", "result").is_succeeded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The Delete button on the second payer combo clears that row's three fields together, the
        /// same way as the third row.
        /// </summary>
        private void luPaymentOrg_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                luPaymentOrg.EditValue = DBNull.Value;
                txtMobilePhone.EditValue = DBNull.Value;
                txtMobilePhone2.EditValue = DBNull.Value;
            }
        }

        private void SAVE_FORM_SUCCEED()
        {
            // The success handler sets IsDBChanged, tells the user a one-time confirmation code
            // was sent to the registered e-mail, and closes the dialog with OK.
            IsDBChanged = true;
            MessageBox.Show(this, "Маягт хадгалагдлаа. Дугаар руу нэг удаагийн баталгаажуулах код Таны бүртгэлтэй Е-мэйл рүү илгээглээ.");
            this.DialogResult = DialogResult.OK;
        }

        private void DELETE_FORM_SUCCEED()
        {
            // After a delete the handler sets IsDBChanged, reports that the request was deleted,
            // and closes the dialog with OK.
            IsDBChanged = true;
            MessageBox.Show(this, "Та үйлчилгээнд холбогдох хүсэлтээ устгалаа.");
            this.DialogResult = DialogResult.OK;
        }
    }
}
