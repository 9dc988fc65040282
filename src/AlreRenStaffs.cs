/*
 * Wraps a remote payment and merchant web service, and the company's own database tables that
 * describe that service's merchants, branches and bank accounts. AlreRen_Get_Token is the entry
 * point that every remote call relies on. It loads credentials through finalize_supplier_profile,
 * reuses a token cached in SQL when it is fresh enough, and otherwise requests a new one and
 * writes it back. The HTTP methods share the static client and its Authorization header, and a 401
 * reply makes them call AlreRen_Get_Token again and retry. The remaining helpers pass named
 * parameters through FormPlugin's web-API or SqlConnection plumbing to create, send or delete
 * merchant, branch and account records. Two other pieces sit alongside: ShowQRCode renders text
 * into an image, and Decode_Password turns the stored password into plain text.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using Newtonsoft.Json;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZXing;

namespace AlroVik
{
    /// <summary>
    /// All state is static, so every caller shares one client, one token, one set of credentials
    /// and one merchant/branch identity. Changing any of these affects every method that runs
    /// afterwards.
    /// </summary>
    public class AlreRenStaffs
    {
        #region ---=== Property: Divisions ===---

        #region events
        /// <summary>
        /// Every failure path in AlreRen_Get_Token raises this event directly. The other methods
        /// report only through FormPlugin.SetOrShowErrMsg.
        /// </summary>
        public static event TOnWriteLog onWriteLog;
        #endregion

        /// <summary>
        /// Local SQL connection used to read and save the cached token when is_for_online_zahialga
        /// is false. In that mode AlreRen_Get_Token refuses to run while it is null.
        /// </summary>
        public static SqlConnection connInner = null;

        /// <summary>
        /// AlreRen сервертэй холбогдох TCP/IP Connection-ыг эгцлэн илэрхийлдэг Object
        /// </summary>
        private static HttpClient myHttpClient = null;
        /// <summary>
        /// Exposes the same static client that the methods otherwise reach as myHttpClient.
        /// Assigning a client here replaces the one they lazily create, together with its default
        /// headers and Authorization.
        /// </summary>
        public static HttpClient AlreRen_Client //_property
        {
            get { return myHttpClient; }
            set { myHttpClient = value; }
        }

        /// <summary>
        /// Holds only a starting value: finalize_supplier_profile replaces it with the services_url
        /// column of the profile row before the first token request.
        /// </summary>
        private static string alreren_base_url = "https://alreren-service.example:8443/API/AlreRenService_Txn.svc";
        /// <summary>
        /// AlreRen сервертэй холбогдох үндсэн хаяг
        /// </summary>
        public static string AlreRen_Base_URL //_property
        {
            get { return alreren_base_url; }
            set { alreren_base_url = value; }
        }

        /// <summary>
        /// Holds the current token for the whole process. AlreRen_Get_Token replaces it, and the
        /// other remote methods read access_token and terminal_id from it. Those methods therefore
        /// expect a token to have been fetched first.
        /// </summary>
        private static AlreRen_Token_Class alreren_token_class = null;
        /// <summary>
        /// AlreRen сервертэй холбогдоход олгогдсон эрх. 24 цагийн хугацаатай.
        /// </summary>
        public static AlreRen_Token_Class AlreRen_Token //_property
        {
            get { return alreren_token_class; }
            set { alreren_token_class = value; }
        }
        #endregion ---=== Property: Property Divisions ===---

        /// <summary>
        /// Filled by finalize_supplier_profile. An empty username is what makes AlreRen_Get_Token
        /// load the profile, so these stay empty until the first token request.
        /// </summary>
        private static string alreren_username = string.Empty;
        private static string alreren_password = string.Empty;

        /// <summary>
        /// -1 means no merchant is set. The SQL token cache is consulted only when this is above -1
        /// and branch_code is non-empty.
        /// </summary>
        public static int local_merchant_id = -1;

        public static string branch_code = string.Empty;
        
        public static string mcc_code = string.Empty;

        #region Орион тооцоо эсэх.
        public static bool is_supplier_online_zahialga = false;

        /// <summary>
        /// Backing field for is_for_online_zahialga. It picks where the cached token is read from
        /// and saved to: connInner when false, the FormPlugin web API with supplier_db_name when
        /// true.
        /// </summary>
        private static bool is_alreren_online_zahialga = false;
        /// <summary>
        /// True үед api_alreren authentication авахад connInner-г ашиглахгүй.
        /// </summary>
        public static bool is_for_online_zahialga //_property
        {
            get
            {
                return is_alreren_online_zahialga;
            }
            set
            {
                // Switching mode changes which credentials query finalize_supplier_profile runs.
                // Flagging a reset makes the next AlreRen_Get_Token reload the profile, even
                // though a username is already cached. Setting the same value again does not
                // trigger a reload.
                if (is_alreren_online_zahialga != value)
                {
                    reset_alreren_login = true;
                }
                is_alreren_online_zahialga = value;
            }
        }
        #endregion

        /// <summary>
        /// Cleared by AlreRen_Get_Token only after finalize_supplier_profile succeeds. A failed
        /// reload therefore keeps forcing a reload on later calls.
        /// </summary>
        private static bool reset_alreren_login = false;

        /// <summary>
        /// Database name passed to the web API calls that read and save the token when
        /// is_for_online_zahialga is true.
        /// </summary>
        public static string supplier_db_name = string.Empty;

        /// <summary>
        /// Separate client for GetDansInfoFromOrionWebapi, carrying FormPlugin.orion_token as its
        /// Bearer header. It is kept apart so that header never overwrites the one on the shared
        /// AlreRen client.
        /// </summary>
        private static HttpClient Orion_Web_Client = null;

        #region ---=== Branch activation (CalleLioActivateForSuulgats) ===---
        // Each SQL is a procedure of the same name, read by DBRes.Fill into the table that its partner
        // names; the two that depend on this computer queue its hdd_id as @hdd_id first.
        public const string sp_load_storages = "EXEC AlreRen.dbo.sp_load_storages", sp_load_storages_query = "sp_load_storages";
        /// <summary>
        /// Each constant on these lines pairs a fixed EXEC string with the table name its results
        /// are filled into. They are plain text with no parameters.
        /// </summary>
        public const string sp_load_branches_for_of = "EXEC AlreRen.dbo.sp_load_branches_for_of", sp_load_branches_for_of_query = "sp_load_branches_for_of";
        public const string sp_get_all_accesses_logs_for_three_permission = "EXEC AlreRen.dbo.sp_get_all_accesses_logs_for_three_permission", sp_get_all_accesses_logs_for_three_permission_query = "sp_get_all_accesses_logs_for_three_permission";
        public const string sp_load_ofs = "EXEC AlreRen.dbo.sp_load_ofs", sp_load_ofs_query = "sp_load_ofs";
        public static string sp_load_users_by_hdd_id => WithHddId("EXEC AlreRen.dbo.sp_load_users_by_hdd_id @hdd_id");
        public const string sp_load_users_by_hdd_id_query = "sp_load_users_by_hdd_id";
        public static string check_from_db_sp => WithHddId("EXEC AlreRen.dbo.check_from_db_sp @hdd_id");
        /// <summary>
        /// check_from_db_query names the result table for check_from_db_sp. check_not is a
        /// parameterless EXEC, and the two messages below are the texts shown for the single-branch
        /// and multiple-branch outcomes of that check.
        /// </summary>
        public const string check_not = "EXEC AlreRen.dbo.check_not", check_from_db_query = "check_from_db";
        public const string no_need_to_check_message = "Энэ компьютер салбараар идэвхжсэн байна!", need_to_check_message = "Идэвхжүүлэх салбар нэгээс олон байна!";
        public const string sp_get_all_branch_accs_of_branch = "EXEC AlreRen.dbo.sp_get_all_branch_accs_of_branch @branch_code = N'", sp_get_all_branch_accs_of_branch_params = "'", sp_get_all_branch_accs_of_branch_query = "sp_get_all_branch_accs_of_branch";

        private static string WithHddId(string sql)
        {
            FormPlugin.DBRes.AddParam(new SqlParameter("@hdd_id", SqlDbType.NVarChar, 100)).Value = FormPlugin.com_hdd_id.ToString();
            return sql;
        }
        #endregion

        #region ---=== AlreRen ===---

        /// <summary>
        /// Ensures AlreRen_Token holds a usable token and the shared client carries it as a Bearer
        /// header. Steps in order: check the database precondition, create the client if needed,
        /// load credentials, try the SQL-cached token, and otherwise POST to /getToken and save the
        /// result. It returns false on any failure and reports through SetOrShowErrMsg (unless
        /// is_silent) and onWriteLog. The other remote methods call it again after a 401 to refresh
        /// the token.
        /// </summary>
        public static bool AlreRen_Get_Token(string terminal_id, bool is_silent = true)
        {
            // In local mode both the cache read and the save further down use connInner, so the
            // method stops before doing any network work when connInner is missing.
            if (!is_for_online_zahialga && connInner == null)
            {
                if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg("Database connection не бий байна.");
                onWriteLog("Database connection не бий байна.", 0, Color.Black, false, false, true, null, string.Empty, null);
                return false;
            }
            // This client has no decompression or Accept-Encoding settings. When it is created
            // here first, the other methods reuse it as-is, because they configure only a client
            // they create themselves.
            if (AlreRen_Client == null)
            {
                myHttpClient = new HttpClient(new HttpClientHandler()
                {
                    AllowAutoRedirect = false,
                    UseCookies = false,
                });
                myHttpClient.Timeout = TimeSpan.FromSeconds(60);
            }
            // Credentials and the base URL must be in place before the cache lookup and the token
            // request. Both the /getToken URL and the Basic header come from them.
            if (alreren_username == string.Empty || reset_alreren_login)
            {
                if (!finalize_supplier_profile())
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg("Бэлтгэл хийх үед алдаа гарлаа.");
                    onWriteLog("Бэлтгэл хийх үед алдаа гарлаа.", 0, Color.Black, false, false, true, null, string.Empty, null);
                    return false;
                }
                reset_alreren_login = false;
            }

            // The SQL cache is consulted only when there is no token or the current one reports
            // itself inactive. An active token in memory skips straight to requesting a new one,
            // which is what happens on a 401 retry.
            if (AlreRen_Token == null || (AlreRen_Token != null && !AlreRen_Token.IsActive()))
            {
                #region БОЛОМЖТОЙ ҮЕД БАЙГАА AlreRen_Token-ЫГ SQL-ЭЭС АВЧ ҮЗЭХ ХЭСЭГ
                // Without a merchant id and branch code there is no cache key, so the code
                // requests a fresh token directly.
                if (local_merchant_id > -1 && branch_code != string.Empty)
                {
                    DataSet DS = new DataSet();
                    // Local mode reads the cache through DBRes on connInner. Online mode reads it
                    // through a temporary FormPlugin web-API call against supplier_db_name. Both
                    // fill the api_alreren table of DS.
                    if (!is_for_online_zahialga)
                    {
                        FormPlugin.DBRes.AddParam(new SqlParameter("local_merchant_id", SqlDbType.Int)).Value = local_merchant_id;
                        FormPlugin.DBRes.AddParam(new SqlParameter("branch_code", SqlDbType.NVarChar, 50)).Value = branch_code;
                        if (!FormPlugin.DBRes.Fill(DS, "tmp1_alreren_token", "api_alreren", CommandType.Text, false, connInner, null))
                        {
                            if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg("connInner: api_alreren connection алдаа гарлаа.");
                            onWriteLog("connInner: api_alreren connection алдаа гарлаа.", 0, Color.Black, false, false, true, null, string.Empty, null);
                            return false;
                        }
                    }
                    else
                    {
                        // A temporary FormPlugin carries the named parameters for a single web-API
                        // call and is disposed on both the success and failure paths.
                        FormPlugin fp = new FormPlugin();

                        fp.webapi_add_sql_param("local_merchant_id", "Api_ген авав UserID ID-г    ", 0).value = local_merchant_id;
                        fp.webapi_add_sql_param("branch_code", "Api_байршлын код д-р код   ", 50).value = branch_code;
                        FormPlugin.Common_Output output_cls = fp.webapi_dbres_fill_full(DS, "tmp1_alreren_token", false, supplier_db_name, "api_alreren", "Api_AlreRen-н дотоодод хадгалсан токенийг татна");
                        if (!output_cls.is_succeeded)
                        {
                            fp.Dispose();
                            if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(output_cls.msg);
                            onWriteLog(output_cls.msg, 0, Color.Black, false, false, true, null, string.Empty, null);
                            return false;
                        }
                        fp.Dispose();
                    }
                    // A cached row is used only if the first row's token is present and non-empty.
                    // Otherwise execution falls through to a fresh token request.
                    if (DS.Tables["api_alreren"].Rows.Count > 0
                        && DS.Tables["api_alreren"].Rows[0]["token"] != null
                        && DS.Tables["api_alreren"].Rows[0]["token"] != DBNull.Value
                        && DS.Tables["api_alreren"].Rows[0]["token"].ToString() != string.Empty)
                    {
                        // created_date is the time the token was saved, and it becomes the reused
                        // token's date_started. Age is measured from this time, not from when this
                        // process loaded the token.
                        DateTime db_token_saved_date = Convert.ToDateTime(DS.Tables["api_alreren"].Rows[0]["created_date"]);
                        // Reuse window is under 1439 minutes. Worked example: a token saved at
                        // 08:00 is reused up to 07:58 the next day (1438 minutes). At 07:59 it is
                        // 1439 minutes old, so a new token is requested.
                        if ((DateTime.Now - db_token_saved_date).TotalMinutes < 1439)
                        {
                            AlreRen_Token = new AlreRen_Token_Class();
                            AlreRen_Token.access_token = DS.Tables["api_alreren"].Rows[0]["token"].ToString();
                            AlreRen_Token.date_started = db_token_saved_date;
                            // The rebuilt token is given fixed metadata: expires_in of 86399
                            // seconds, one second short of a day, and the caller's terminal_id.
                            // The cache stores only the token string and its date.
                            AlreRen_Token.expires_in = "86399";
                            AlreRen_Token.terminal_id = terminal_id;
                            AlreRen_Token.token_type = "Basic";
                            AlreRen_Token.scope = "NODE";
                            // Returns right away, so a reused token is never written back to the
                            // cache.
                            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                            return true;
                        }
                    }
                }
                #endregion
            }

            #region AlreRen-н Токэн авч API-д бэлтгэх хэсэг
            // The token request authenticates with HTTP Basic: base64 of UTF-8
            // "username:password". This replaces whatever Bearer header the shared client had, and
            // a Bearer header is set again only once a token is obtained.
            string str_basecode = Convert.ToBase64String(Encoding.UTF8.GetBytes(alreren_username + ":" + alreren_password));
            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", str_basecode);
            bool is_succeeded = false;
            // The request body is the JSON object {"terminalId": terminal_id}, built by string
            // concatenation.
            StringContent contentPost = new StringContent("{\"terminalId\":\"" + terminal_id + "\"}", Encoding.UTF8, "application/json");
            string error_message = string.Empty;
            string contentResult = string.Empty;
            try
            {
                // Set before each request. ServicePointManager.SecurityProtocol is process-wide,
                // so this also affects every other HTTP connection in the application.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpResponseMessage response = AlreRen_Client.PostAsync(AlreRen_Base_URL + "/getToken", contentPost).Result;
                contentResult = response.Content.ReadAsStringAsync().Result;
                // A non-2xx reply keeps the status code and at most 150 characters of the body.
                // For example, a 500 with a long HTML page becomes "500: " plus the first 150
                // characters.
                if (!response.IsSuccessStatusCode)
                {
                    contentResult = contentResult.Substring(0, contentResult.Length > 150 ? 150 : contentResult.Length);
                    error_message = ((int)response.StatusCode).ToString() + ": " + contentResult;
                }
            }
            catch (Exception ex)
            {
                // The flag only decides whether an extra fixed phrase is added to the message. It
                // is set for a timeout (TaskCanceledException not caused by a requested
                // cancellation, or an inner TimeoutException) or an inner message containing
                // "Unauthorized". Any other inner exception is appended in full.
                is_succeeded = false;
                if (ex is TaskCanceledException) //is Timeout
                {
                    if ((ex as TaskCanceledException).CancellationToken != null &&
                        !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        is_succeeded = true; //Timeout
                    }
                }
                if (ex.InnerException != null)
                {
                    if (ex.InnerException is TimeoutException)
                    {
                        is_succeeded = true;
                    }
                }
                string innerExceptionStr = string.Empty;
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                    {
                        is_succeeded = true;
                    }
                    else
                    {
                        innerExceptionStr = ex.InnerException.ToString();
                    }
                }
                error_message = "AlreRen_Get_Token> Холболтын алдаа: "
                                + (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                + " : " + ex.Message
                                + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
            }
            // Any error first checks connectivity. With no internet it sets
            // FormPlugin.is_internet_has_problem and shows a fixed message, even when is_silent is
            // true. Otherwise the detailed error is shown only when not silent and is logged in
            // both cases.
            if (error_message != string.Empty)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.is_internet_has_problem = true;
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Сүлжээний холболт саатсантай холбоотой AlreRen-д токен авахад сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.");
                    onWriteLog("Сүлжээний холболт саатсантай холбоотой AlreRen-д токен авахад сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.", 0, Color.Red, false, true, false, null, string.Empty, null);
                }
                else
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(error_message);
                    onWriteLog(error_message, 0, Color.Black, false, false, true, null, string.Empty, null);
                }
                return false;
            }
            // Reaching this line means the HTTP call succeeded, so any earlier connectivity flag
            // is cleared.
            FormPlugin.is_internet_has_problem = false;

            try
            {
                // The response JSON replaces AlreRen_Token wholesale. date_started and terminal_id
                // are not expected from the server and are set just below.
                AlreRen_Token = JsonConvert.DeserializeObject<AlreRen_Token_Class>(contentResult);
            }
            catch (Exception ex)
            {
                if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg("AlreRen_Get_Token deserialize алдаа: " + ex.Message);
                onWriteLog("AlreRen_Get_Token deserialize алдаа: " + ex.Message, 0, Color.Black, false, false, true, null, string.Empty, null);
                return false;
            }
            // date_started is set to local now, and this becomes the created_date saved to the
            // cache. It is the timestamp the 1439-minute reuse check measures from.
            AlreRen_Token.date_started = DateTime.Now;
            AlreRen_Token.terminal_id = terminal_id;
            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            #endregion

            #region Токэнийг SQL дээрх AlreRen.dbo.api_alreren-д бичиж хадгалдаг давхардуулдаг хэсэг.
            // The new token is written back to the same store the cache was read from. If saving
            // fails the method returns false, but AlreRen_Token and the Bearer header have already
            // been replaced with the new token.
            if (!is_for_online_zahialga)
            {
                // The key is local_merchant_id and branch_code, which are the same pair used to
                // read the cache above.
                SqlCommand cmd = new SqlCommand(@"EXEC AlreRen.dbo.api_alreren_token_save
	                                                    @local_merchant_id = @local_merchant_id
	                                                    ,@branch_code = @branch_code
	                                                    ,@token = @token
	                                                    ,@created_date = @created_date", connInner);
                cmd.Parameters.Add("local_merchant_id", SqlDbType.Int).Value = local_merchant_id;
                cmd.Parameters.Add("branch_code", SqlDbType.NVarChar, 50).Value = branch_code;
                cmd.Parameters.Add("token", SqlDbType.NVarChar, 1000).Value = AlreRen_Token.access_token;
                cmd.Parameters.Add("created_date", SqlDbType.DateTime).Value = AlreRen_Token.date_started;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Parameters are cleared and the command disposed on both the failure and
                    // success paths. The shared connInner itself is left open.
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg("AlreRen_Get_Token хадгалахад алдаа гарлаа: " + ex.Message);
                    onWriteLog("AlreRen_Get_Token хадгалахад алдаа гарлаа: " + ex.Message, 0, Color.Black, false, false, true, null, string.Empty, null);
                    return false;
                }
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            else //Орион сервер рүү ачаалал өгүүлсэн тохиолдолд Орион дээрээ токэнээ буцаж хадгалдаг болгох хэсэг.
            {
                // Online-mode save: the same four values go through the web API to the
                // api_alreren_save procedure in supplier_db_name. Its failure is reported the same
                // way as a failed local save.
                FormPlugin fp = new FormPlugin();
                fp.webapi_add_sql_param("local_merchant_id", "Api_ген авав UserID ID-г    ", 0).value = local_merchant_id;
                fp.webapi_add_sql_param("branch_code", "Api_байршлын код д-р код   ", 50).value = branch_code;
                fp.webapi_add_sql_param("token", "Api_байршлын код д-р код   ", 1000).value = AlreRen_Token.access_token;
                fp.webapi_add_sql_param("created_date", "Api_ген авав өдөр", 0).value = AlreRen_Token.date_started;
                FormPlugin.Common_Output output_cls = fp.webapi_dbres_fill_full("Api_AlreRen-н дотоодод хадгалсан токенийг шинээр хийж орион дээр хадгална", supplier_db_name, "api_alreren_save");
                if (!output_cls.is_succeeded)
                {
                    fp.Dispose();
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(output_cls.msg);
                    onWriteLog(output_cls.msg, 0, Color.Black, false, false, true, null, string.Empty, null);
                    return false;
                }
                fp.Dispose();
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Loads the service's base URL, username and encrypted password from the first
        /// supplier_profile row returned by the DC web API. It returns true only when the call
        /// succeeds and at least one row comes back. With zero rows the static fields keep their
        /// previous values and the method returns false.
        /// </summary>
        private static bool finalize_supplier_profile()
        {
            FormPlugin fp = new FormPlugin();
            DataSet DS = new DataSet();
            bool is_succeeded = false;
            string query = string.Empty;
            // The mode selects which named query the web API runs, but the DC database and the
            // supplier_profile result table stay the same.
            if (!is_for_online_zahialga)
            {
                query = "Api_supplier-ын TBE дугаар авч SQL-д өгөх хэсэг   ";
            }
            else
            {
                query = "Api_AlreRen-н supplier-ын Merchant бүртгэлийг authorization-оор татаж авна   ";
            }

            if (!fp.webapi_dbres_fill_full(DS, query, false, "DC", "supplier_profile", "Давхардсан мэдээлэл дотроос сүүлчийн шинээр орж ирсэн 1 бичлэгийг татна  ").is_succeeded)
            {
                DS.Tables.Clear();
                DS.Dispose();
                fp.Dispose();
                return false;
            }
            if (DS.Tables["supplier_profile"].Rows.Count > 0)
            {
                DataRow dr = DS.Tables["supplier_profile"].Rows[0];
                is_succeeded = true;
                alreren_base_url = dr["services_url"].ToString();
                alreren_username = dr["alreren_merchant_tbecode"].ToString();
                // The stored password is base64 ciphertext. Decode_Password decrypts it here, and
                // an exception it throws propagates out of this method and out of
                // AlreRen_Get_Token.
                alreren_password = Decode_Password(dr["alreren_password"].ToString());
            }
            DS.Tables.Clear();
            DS.Dispose();
            fp.Dispose();
            return is_succeeded;
        }

        /// <summary>
        /// POSTs merchant_info as JSON and deserializes the reply into new_merchant. It returns
        /// true when no error message was recorded. It shares the retry loop and error handling
        /// used by the invoice and list methods.
        /// </summary>
        public static bool AlreRenCreateMerchant(AlreRen_Merchant_Class merchant_info, out AlreRen_Merchant_Class new_merchant, bool is_silent = true)
        {
            new_merchant = null;
            string response_message = string.Empty;
            string rpm = "AlreRenCreateInvoie: ";
            // Creates the shared client with gzip/deflate support if none exists yet. An existing
            // client, even one created by AlreRen_Get_Token without these settings, is reused
            // unchanged.
            if (AlreRen_Client == null)
            {
                myHttpClient = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false,
                });
                myHttpClient.Timeout = TimeSpan.FromSeconds(60);
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            }
            // Sets a Bearer header only when none exists. Because of the && short-circuit,
            // AlreRen_Token is read only if the header is null, and then it must already be
            // non-null.
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            // At most three attempts. Only a 401 followed by a successful AlreRen_Get_Token
            // repeats the loop; every other outcome reaches the break. Trace: 401 at qq=0,
            // refresh, continue; 401 at qq=1, refresh, continue; 401 at qq=2, refresh, message
            // recorded, break.
            for (int qq = 0; qq < 3; qq++)
            {
                try
                {
                    var post_data = JsonConvert.SerializeObject(merchant_info);
                    var contentPost = new StringContent(post_data, Encoding.UTF8, "application/json");
                    string urreq = AlreRen_Base_URL;
                    // The endpoint depends on type. "person" posts to /person/ and "company" to
                    // /company/, and any other value posts to the base URL itself.
                    if (merchant_info.type == "person")
                    {
                        urreq = urreq + "/person/";
                    }
                    if (merchant_info.type == "company")
                    {
                        urreq = urreq + "/company/";
                    }
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpResponseMessage response = AlreRen_Client.PostAsync(urreq, contentPost).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        new_merchant = JsonConvert.DeserializeObject<AlreRen_Merchant_Class>(contentResult);
                    }
                    else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        // Refreshing reuses the terminal_id saved on the current token, and
                        // is_silent is passed through so the refresh reports errors the same way.
                        if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                        {
                            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                            // On the third attempt a successful refresh still ends with the
                            // failure message, because no request is made with the newest token.
                            if (qq < 2)
                            {
                                continue;
                            }
                            response_message = rpm + "Холболтдоо алдаа гарлаа. Статусын код: " + ((int)response.StatusCode).ToString() + ". Discount сервертэй үндсэндээ холболт тогтоогүй учир токэн авч чадаагүй. Дахин бэлтгэл хийж шарагдуулж __ token авна уу.";
                        }
                        else
                        {
                            response_message = rpm + "Системд алдаа гарлаа. 010 Саатуулсан токайн. FQ-ын мэдээгээр системийн алдаанаас шалттай тул инходког үндсэндээ холболт тогтоогүй учир __. Статусын код: " + ((int)response.StatusCode).ToString() + ".";
                        }
                    }
                    else
                    {
                        // For other non-2xx codes the body is reported; if it is blank, the
                        // response's ToString (status line and headers) is used instead. Either
                        // way it is cut to 350 characters.
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        if (contentResult.Trim() == string.Empty)
                        {
                            contentResult = response.ToString();
                        }
                        contentResult = contentResult.Substring(0, contentResult.Length > 350 ? 350 : contentResult.Length);
                        response_message = rpm + "Холболтын алдаа: "
                            + ((int)response.StatusCode).ToString() + ": " + contentResult;
                    }
                }
                catch (Exception ex)
                {
                    bool is_succeeded = false;
                    if (ex is TaskCanceledException) //is Timeout
                    {
                        if ((ex as TaskCanceledException).CancellationToken != null &&
                            !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                        {
                            is_succeeded = true; //Timeout
                        }
                    }
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is TimeoutException)
                        {
                            is_succeeded = true;
                        }
                    }
                    string innerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                        {
                            is_succeeded = true;
                        }
                        else
                        {
                            innerExceptionStr = ex.InnerException.Message;
                        }
                    }
                    response_message = rpm + "Холболтын алдаа: "
                                    + (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                    + " : " + ex.Message
                                    + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
                }
                // Reached after a success, a recorded error or a caught exception, so the loop
                // repeats only through the continue above.
                break;
            }
            // A recorded message means failure. When the connectivity check also fails, the fixed
            // message is shown regardless of is_silent.
            if (response_message != string.Empty)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.is_internet_has_problem = true;
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Сүлжээний холболт саатсантай холбоотой AlreRen-д токен авахад сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.");
                }
                else
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(response_message);
                }
                return false;
            }
            // Only a fully successful call clears the shared connectivity flag.
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// POSTs invoice_info as JSON to /createInvoice and returns the deserialized invoice in
        /// new_invoice. The client setup, retry loop and error reporting match
        /// AlreRenCreateMerchant.
        /// </summary>
        public static bool AlreRenCreateInvoie(AlreRen_Invoice_Class invoice_info, out AlreRen_Invoice_Class new_invoice, bool is_silent = true)
        {
            new_invoice = null;
            string response_message = string.Empty;
            string rpm = "AlreRenCreateInvoie: ";
            if (AlreRen_Client == null)
            {
                myHttpClient = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false,
                });
                myHttpClient.Timeout = TimeSpan.FromSeconds(60);
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            for (int qq = 0; qq < 3; qq++)
            {
                try
                {
                    var post_data = JsonConvert.SerializeObject(invoice_info);
                    var contentPost = new StringContent(post_data, Encoding.UTF8, "application/json");
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The invoice endpoint is a fixed path under AlreRen_Base_URL, whatever the
                    // invoice type.
                    HttpResponseMessage response = AlreRen_Client.PostAsync(AlreRen_Base_URL + "/createInvoice", contentPost).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        new_invoice = JsonConvert.DeserializeObject<AlreRen_Invoice_Class>(contentResult);

                        // A 2xx reply can still describe a failure. A non-empty error field makes
                        // the method return false with the reply's message text, and new_invoice
                        // keeps the deserialized object so the caller can inspect it.
                        if (new_invoice.error != null && new_invoice.error != string.Empty)
                        {
                            response_message = rpm + "Systematic system error. Status Code: "
                                + ((int)response.StatusCode).ToString() + ": " + new_invoice.message;
                        }
                    }
                    else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                        {
                            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                            if (qq < 2)
                            {
                                continue;
                            }
                            response_message = rpm + "Холболтдоо алдаа гарлаа. Статусын код: " + ((int)response.StatusCode).ToString() + ". Discount сервертэй үндсэндээ холболт тогтоогүй учир токэн авч чадаагүй. Дахин бэлтгэл хийж шарагдуулж __ token авна уу.";
                        }
                        else
                        {
                            response_message = rpm + "Системд алдаа гарлаа. 010 Саатуулсан токайн. FQ-ын мэдээгээр системийн алдаанаас шалттай тул инходког үндсэндээ холболт тогтоогүй учир __. Статусын код: " + ((int)response.StatusCode).ToString() + ".";
                        }
                    }
                    else
                    {
                        string contentResult = string.Empty;
                        if (response.Content != null)
                        {
                            contentResult = response.Content.ReadAsStringAsync().Result;
                        }
                        // This branch checks response.Content for null before reading it, so a
                        // reply without content falls back to the response's ToString text.
                        if (contentResult.Trim() == string.Empty)
                        {
                            contentResult = response.ToString();
                        }
                        // Long bodies are cut to 350 characters. A 2000-character error page
                        // leaves only its first 350 in the message.
                        contentResult = contentResult.Substring(0, contentResult.Length > 350 ? 350 : contentResult.Length);
                        response_message = rpm + "Систем дотоод алдаа. Статус: "
                            + ((int)response.StatusCode).ToString() + ": " + contentResult;
                    }
                }
                catch (Exception ex)
                {
                    bool is_succeeded = false;
                    if (ex is TaskCanceledException) //is Timeout
                    {
                        if ((ex as TaskCanceledException).CancellationToken != null &&
                            !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                        {
                            is_succeeded = true; //Timeout
                        }
                    }
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is TimeoutException)
                        {
                            is_succeeded = true;
                        }
                    }
                    string innerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                        {
                            is_succeeded = true;
                        }
                        else
                        {
                            innerExceptionStr = ex.InnerException.Message;
                        }
                    }
                    response_message = rpm + "Холболтын алдаа: "
                                    + (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                    + " : " + ex.Message
                                    + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
                }
                break;
            }
            if (response_message != string.Empty)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.is_internet_has_problem = true;
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Сүлжээний холболт саатсантай холбоотой AlreRenCreateInvoie-д холбогдоод сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.");
                }
                else
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(response_message);
                }
                return false;
            }
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// POSTs {"invoice_id": invoice_id} to /checkInvoiceStatus and returns the deserialized
        /// status in invoice_status, which stays null on failure. It uses the same client setup,
        /// three-attempt 401 refresh and error reporting as the invoice creation method.
        /// </summary>
        public static bool AlreRenCheckInvoieStatus(string invoice_id, out AlreRen_Invoice_Status invoice_status, bool is_silent = true)
        {
            invoice_status = null;
            string response_message = string.Empty;
            string rpm = "AlreRenCheckInvoieStatus> ";
            if (AlreRen_Client == null)
            {
                myHttpClient = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false,
                });
                myHttpClient.Timeout = TimeSpan.FromSeconds(60);
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            for (int qq = 0; qq < 3; qq++)
            {
                try
                {
                    // The body is rebuilt on every attempt, because a StringContent is sent with
                    // one request.
                    StringContent contentPost = new StringContent("{\"invoice_id\":\"" + invoice_id + "\"}", Encoding.UTF8, "application/json");
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpResponseMessage response = AlreRen_Client.PostAsync(AlreRen_Base_URL + "/checkInvoiceStatus", contentPost).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        invoice_status = JsonConvert.DeserializeObject<AlreRen_Invoice_Status>(contentResult);
                    }
                    else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                        {
                            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                            if (qq < 2)
                            {
                                continue;
                            }
                            response_message = rpm + "Холболтдоо алдаа гарлаа. Статусын код: " + ((int)response.StatusCode).ToString() + ". Discount сервертэй үндсэндээ холболт тогтоогүй учир токэн авч чадаагүй. Дахин бэлтгэл хийж шарагдуулж __ token авна уу.";
                        }
                        else
                        {
                            response_message = rpm + "Системд алдаа гарлаа. 010 Саатуулсан токайн. FQ-ын мэдээгээр системийн алдаанаас шалттай тул инходког үндсэндээ холболт тогтоогүй учир __. Статусын код: " + ((int)response.StatusCode).ToString() + ".";
                        }
                    }
                    else
                    {
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        if (contentResult.Trim() == string.Empty)
                        {
                            contentResult = response.ToString();
                        }
                        contentResult = contentResult.Substring(0, contentResult.Length > 350 ? 350 : contentResult.Length);
                        response_message = rpm + "Холболтын алдаа: "
                            + ((int)response.StatusCode).ToString() + ": " + contentResult;
                    }
                }
                catch (Exception ex)
                {
                    bool is_succeeded = false;
                    if (ex is TaskCanceledException) //is Timeout
                    {
                        if ((ex as TaskCanceledException).CancellationToken != null &&
                            !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                        {
                            is_succeeded = true; //Timeout
                        }
                    }
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is TimeoutException)
                        {
                            is_succeeded = true;
                        }
                    }
                    string innerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                        {
                            is_succeeded = true;
                        }
                        else
                        {
                            innerExceptionStr = ex.InnerException.Message;
                        }
                    }
                    response_message = rpm + "Холболтын алдаа: "
                                    + (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                    + " : " + ex.Message
                                    + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
                }
                break;
            }
            if (response_message != string.Empty)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.is_internet_has_problem = true;
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Сүлжээний холболт саатсантай холбоотой AlreRenCreateInvoie-д холбогдоод сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.");
                }
                else
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(response_message);
                }
                return false;
            }
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// Asks the DC web API whether the invoice has a record, using the invoice id as the only
        /// parameter. It returns true when the supplier_profile result has at least one row.
        /// has_error is true only when the call itself fails, and in that case the result is false,
        /// so callers must check has_error to tell "not received yet" apart from "could not ask".
        /// </summary>
        public static bool AlreRenCheckInvoieStatusFromORIONQPay(string invoice_id, out bool has_error)
        {
            bool invoice_was_got_by_orion = false;
            has_error = false;

            FormPlugin fp = new FormPlugin();
            DataSet DS = new DataSet();
            fp.webapi_add_sql_param("invoice_id", "Api_байршлын код д-р код   ", 50, invoice_id);
            if (!fp.webapi_dbres_fill_full(DS, "api_alreren_checkIsTheTimestampReceived", false, "DC", "supplier_profile", "Ерөнхий мэдээлэл ТТД төлчүүд massive-д zahialga, товчлуур дохилогч газар дамжуулна   ").is_succeeded)
            {
                has_error = true;
            }
            else
            {
                // Any row counts as received; the row's contents are not read.
                if (DS.Tables["supplier_profile"].Rows.Count > 0)
                {
                    invoice_was_got_by_orion = true;
                }
                // Only a successful web-API call clears the connectivity flag. A failed one leaves
                // it as it was.
                FormPlugin.is_internet_has_problem = false;
            }
            DS.Tables.Clear();
            DS.Dispose();
            fp.Dispose();
            return invoice_was_got_by_orion;
        }

        /// <summary>
        /// Encodes the text as a 150x150 QR code with no quiet-zone margin.
        /// </summary>
        public static Image ShowQRCode(string EncodeData)
        {
            BarcodeWriter barCodeWriter = new BarcodeWriter();
            barCodeWriter.Format = BarcodeFormat.QR_CODE;
            barCodeWriter.Options.Margin = 0;
            barCodeWriter.Options.Height = 150;
            barCodeWriter.Options.Width = 150;
            Bitmap bitImage;
            // The writer's bitmap is copied and then disposed by the using block, so the caller
            // owns and must dispose the returned image.
            using (Bitmap written = barCodeWriter.Write(EncodeData)) bitImage = new Bitmap(written);

            return bitImage;
        }

        /// <summary>
        /// Looks up bank account details through a separate web API at FormPlugin.orion_webapi_url.
        /// On success it returns the deserialized AlreRen_BankAccountInfo; on failure it returns an
        /// object with is_succeeded false and a message. It has its own token handling through
        /// FormPlugin.GetOrionSuulgatsToken and does not use AlreRen_Token.
        /// </summary>
        public static AlreRen_BankAccountInfo GetDansInfoFromOrionWebapi(string bank_code, string account_number)
        {
            AlreRen_BankAccountInfo ret = new AlreRen_BankAccountInfo();
            ret.is_succeeded = true;
            string rpm = "GetDansInfo> ";
            // Gets a new Orion token before the request when none exists or IsTokenValid rejects
            // it. A failure here returns right away with the prefixed message.
            if (FormPlugin.orion_token == string.Empty || !FormPlugin.IsTokenValid(FormPlugin.orion_token))
            {
                FormPlugin.Common_Output temp_api_out = FormPlugin.GetOrionSuulgatsToken();
                if (!temp_api_out.is_succeeded)
                {
                    ret.is_succeeded = false;
                    ret.message = rpm + temp_api_out.msg;
                    return ret;
                }
            }
            if (Orion_Web_Client == null)
            {
                Orion_Web_Client = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                });
                Orion_Web_Client.Timeout = TimeSpan.FromSeconds(60);
            }
            // Like the AlreRen client, the Bearer header is set only if none exists. After a
            // refresh further down it is replaced explicitly.
            if (Orion_Web_Client.DefaultRequestHeaders.Authorization == null && FormPlugin.orion_token != string.Empty)
            {
                Orion_Web_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", FormPlugin.orion_token);
            }

            string err_repo = string.Empty;
            // Both values are concatenated into the query string as given. For bank code 05 and
            // account 123, the request is DansInfo?supplierBankCode=05&qrPayerAccountNumber=123.
            string url = FormPlugin.orion_webapi_url + "/API/Banking/DansInfo?supplierBankCode=" + bank_code +
                "&qrPayerAccountNumber=" + account_number;

            for (int qq = 0; qq < 3; qq++)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpResponseMessage response = Orion_Web_Client.GetAsync(url).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        err_repo = response.Content.ReadAsStringAsync().Result;
                        ret.is_succeeded = true;
                    }
                    else
                    {
                        ret.is_succeeded = false;
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // A refresh-and-retry happens only if the response's ToString text
                            // contains "Unauthorized". Any other 401 is reported with its
                            // ReasonPhrase and ends the loop.
                            if (response.ToString().IndexOf("Unauthorized") >= 0)
                            {
                                FormPlugin.Common_Output temp_api_out = FormPlugin.GetOrionSuulgatsToken();
                                if (temp_api_out.is_succeeded)
                                {
                                    Orion_Web_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", FormPlugin.orion_token);
                                    if (qq < 2)
                                    {
                                        continue;
                                    }
                                    // The third 401 in a row ends with this message even though
                                    // the token was refreshed again.
                                    ret.message = "Authorization denied.";
                                }
                                else
                                {
                                    ret.message = "Сервистэй холбогдох үеэр authorization алдаа гарлаа. GetOrionSuulgatsToken-нэвтрэлтын алдаа: " + temp_api_out.msg;
                                }
                            }
                            else
                            {
                                ret.message = "Системд алдаа гарлаа: " + response.ReasonPhrase;
                            }
                        }
                        else
                        {
                            string contentResult = response.Content.ReadAsStringAsync().Result;
                            if (contentResult.Trim() == string.Empty)
                            {
                                contentResult = response.ToString();
                            }
                            contentResult = contentResult.Substring(0, contentResult.Length > 350 ? 350 : contentResult.Length);
                            ret.message = ((int)response.StatusCode).ToString() + ": " + contentResult;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ret.is_succeeded = false;
                    bool is_succeeded = false;
                    if (ex is TaskCanceledException) //is Timeout
                    {
                        if ((ex as TaskCanceledException).CancellationToken != null &&
                            !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                        {
                            is_succeeded = true; //Timeout
                        }
                    }
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is TimeoutException)
                        {
                            is_succeeded = true;
                        }
                    }
                    string innerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                        {
                            is_succeeded = true;
                        }
                        else
                        {
                            innerExceptionStr = ex.InnerException.Message;
                        }
                    }
                    ret.message = (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                    + " : " + ex.Message
                                    + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
                }
                break;
            }
            // On failure with no internet, the specific message is replaced by the fixed
            // connectivity text. Unlike the AlreRen methods, this path does not set
            // FormPlugin.is_internet_has_problem.
            if (!ret.is_succeeded)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    ret.message = "Сүлжээний холболт саатсантай холбоотой AlreRen-д токен авахад сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.";
                }
                return ret;
            }
            // On success the earlier ret is discarded, so the returned is_succeeded and message
            // come from the JSON body rather than from the assignment above.
            ret = null;
            try
            {
                ret = JsonConvert.DeserializeObject<AlreRen_BankAccountInfo>(err_repo);
            }
            catch (Exception ex)
            {
                // A deserialize failure still returns an object, marked unsuccessful, so callers
                // get a message instead of an exception.
                ret = new AlreRen_BankAccountInfo();
                ret.is_succeeded = false;
                ret.message = "Систем дотоод deserialize алдаа: " + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Inserts a branch for this computer into the local AlreRen database through
        /// api_alreren_branch_insert_on_local, inside its own transaction, and returns the branch
        /// code the procedure selects. On a SqlException it rolls back, shows the error even in
        /// silent use, and returns an empty string.
        /// </summary>
        public static string CreateBranchOnLocal(SqlConnection conn_inner, int local_merchant_id, string hdd_id, int warehouse_id, int account_id_shimtgel)
        {
            SqlCommand cmd = new SqlCommand(@"EXEC AlreRen.dbo.api_alreren_branch_insert_on_local
	                                                @local_merchant_id = @local_merchant_id
	                                                ,@hdd_id = @hdd_id
	                                                ,@warehouse_id = @warehouse_id
	                                                ,@account_id_shimtgel  = @account_id_shimtgel 
	                                                ,@created_user_id = @created_user_id", conn_inner);
            // The transaction is opened on the caller's connection through FormPlugin and must be
            // attached to the command before it executes. It is committed only after the scalar
            // has been read.
            SqlTransaction transaction = FormPlugin.StartTransactionWithConnCheck(conn_inner, true, true);
            cmd.Transaction = transaction;
            cmd.Parameters.Add("local_merchant_id", SqlDbType.Int).Value = local_merchant_id;
            cmd.Parameters.Add("hdd_id", SqlDbType.NVarChar, 100).Value = hdd_id;
            cmd.Parameters.Add("warehouse_id", SqlDbType.Int).Value = warehouse_id;
            // Zero or a negative id means no commission account, and the procedure receives SQL
            // NULL.
            if (account_id_shimtgel > 0)
            {
                cmd.Parameters.Add("account_id_shimtgel", SqlDbType.Int).Value = account_id_shimtgel;
            }
            else
            {
                cmd.Parameters.Add("account_id_shimtgel", SqlDbType.Int).Value = DBNull.Value;
            }
            cmd.Parameters.Add("created_user_id", SqlDbType.Int).Value = FormPlugin.UserID;
            string branch_code = string.Empty;
            try
            {
                // The first column of the first row is taken as the new branch code.
                branch_code = cmd.ExecuteScalar().ToString();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Rollback errors are swallowed so that the original SQL error is the one shown.
                try
                {
                    transaction.Rollback();
                }
                catch { }
                cmd.Parameters.Clear();
                cmd.Dispose();
                FormPlugin.SetOrShowErrMsg("Бэлтгэлаас үүсгэнэ тавил гүйцэтгэл няравтёё бэлтгэлийн гүйцэтгэгдээгүй болно: " + ex.Message);
                return string.Empty;
            }
            transaction.Commit();
            cmd.Parameters.Clear();
            cmd.Dispose();
            return branch_code;
        }

        /// <summary>
        /// Sends a merchant's local id, company identity and registration and contact fields to the
        /// DC web API as named parameters. It returns the call's success flag. Each
        /// webapi_add_sql_param call gives a name, a description, a size (0 for non-string values)
        /// and the value.
        /// </summary>
        public static bool SendMerchantToOrion(int local_merchant_id, string conn_database, string terminal_id, string typecode, string merchant_regno, string merchant_name, string last_name, string phone, string email, string city_province_code, string district_soum_code, string customer_name, string address_other, string alreren_mcc_code, string alreren_id, string alreren_vendor_id)
        {
            FormPlugin fp = new FormPlugin();
            fp.webapi_add_sql_param("local_merchant_id", "Api_ген авав UserID ID-г    ", 0, local_merchant_id);
            fp.webapi_add_sql_param("com_regno", "Api_байршлын код д-р код   ", 50, FormPlugin.com_regno);
            fp.webapi_add_sql_param("db_dans", "Api_байршлын код д-р код   ", 50, conn_database);
            fp.webapi_add_sql_param("com_server", "Api_байршлын код д-р код   ", 50, FormPlugin.com_server);
            fp.webapi_add_sql_param("terminal_id", "Api_байршлын код д-р код   ", 50, terminal_id);
            fp.webapi_add_sql_param("typecode", "Api_байршлын код д-р код   ", 50, typecode);
            fp.webapi_add_sql_param("merchant_regno", "Api_байршлын код д-р код   ", 50, merchant_regno);
            fp.webapi_add_sql_param("merchant_name", "Api_байршлын код д-р код   ", 50, merchant_name);
            fp.webapi_add_sql_param("last_name", "Api_байршлын код д-р код   ", 50, last_name);
            fp.webapi_add_sql_param("phone", "Api_байршлын код д-р код   ", 50, phone);
            fp.webapi_add_sql_param("email", "Api_байршлын код д-р код   ", 200, email);
            fp.webapi_add_sql_param("city_province_code", "Api_байршлын код д-р код   ", 50, city_province_code);
            fp.webapi_add_sql_param("district_soum_code", "Api_байршлын код д-р код   ", 50, district_soum_code);
            fp.webapi_add_sql_param("customer_name", "Api_байршлын код д-р код   ", 50, customer_name);
            fp.webapi_add_sql_param("address_other", "Api_байршлын код д-р код   ", 500, address_other);
            fp.webapi_add_sql_param("alreren_mcc_code", "Api_байршлын код д-р код   ", 50, alreren_mcc_code);
            fp.webapi_add_sql_param("alreren_id", "Api_байршлын код д-р код   ", 50, alreren_id);
            fp.webapi_add_sql_param("alreren_vendor_id", "Api_байршлын код д-р код   ", 50, alreren_vendor_id);
            fp.webapi_add_sql_param("created_user_id", "Api_ген авав UserID ID-г    ", 0, FormPlugin.UserID);
            // This overload takes no DataSet, so nothing is read back; only is_succeeded is used.
            // The FormPlugin is disposed on both paths.
            if (!fp.webapi_dbres_fill_full("Api_AlreRen-ын ерөнхий және Битүү тоог Бележо нэрийг-д төлөвлөзаконно насан төлнө хуулна", "DC", "Api_✌威 AlreRen-с төлөвлөгөөг Call НЭР барьж ").is_succeeded)
            {
                fp.Dispose();
                return false;
            }
            fp.Dispose();
            return true;
        }

        /// <summary>
        /// Asks the DC web API to delete the bank accounts linked to a branch, identified by
        /// company regno, database, server and branch code. The branch code also appears in the
        /// label text passed as the third argument.
        /// </summary>
        public static bool DeleteBranchAccsFromOrion(string branch_code, string conn_database)
        {
            FormPlugin fp = new FormPlugin();
            fp.webapi_add_sql_param("com_regno", "Api_байршлын код д-р код   ", 50, FormPlugin.com_regno);
            fp.webapi_add_sql_param("db_dans", "Api_байршлын код д-р код   ", 50, conn_database);
            fp.webapi_add_sql_param("com_server", "Api_байршлын код д-р код   ", 50, FormPlugin.com_server);
            fp.webapi_add_sql_param("branch_code", "Api_байршлын код д-р код   ", 50, branch_code);
            if (!fp.webapi_dbres_fill_full("Api_AlreRen-н Заавар ашиглагчийн байршлын Артикль паганал буюу нийтлэга-ьниг санал болговий кассны мэдээлэл устгана архидан Mкомпьютерийн server(*Орион). ", "DC", "api_alrerenDeleteBranchAcc <> S: " + branch_code).is_succeeded)
            {
                fp.Dispose();
                return false;
            }
            fp.Dispose();
            return true;
        }

        /// <summary>
        /// Adds one bank account to a branch through the DC web API. is_default is passed as a
        /// boolean with size 0, and the result is only the call's success flag.
        /// </summary>
        public static bool AddBranchAccToOrion(string account_bank_code, string account_number, string iban_number, string account_name, bool is_default, string branch_code, string conn_database)
        {
            FormPlugin fp = new FormPlugin();
            fp.webapi_add_sql_param("com_regno", "Api_байршлын код д-р код   ", 50, FormPlugin.com_regno);
            fp.webapi_add_sql_param("db_dans", "Api_байршлын код д-р код   ", 50, conn_database);
            fp.webapi_add_sql_param("com_server", "Api_байршлын код д-р код   ", 50, FormPlugin.com_server);
            fp.webapi_add_sql_param("branch_code", "Api_байршлын код д-р код   ", 50, branch_code);
            fp.webapi_add_sql_param("account_bank_code", "Api_байршлын код д-р код   ", 50, account_bank_code);
            fp.webapi_add_sql_param("account_number", "Api_байршлын код д-р код   ", 50, account_number);
            fp.webapi_add_sql_param("iban_number", "Api_байршлын код д-р код   ", 50, iban_number);
            fp.webapi_add_sql_param("account_name", "Api_байршлын код д-р код   ", 50, account_name);
            fp.webapi_add_sql_param("is_default", "Api_төрөл төлөвлөгөө авах фонт ашигтай төрөл байгаль таважиг дэлхий сансар тэхэр. Эх сурвалж ашиглаварчий төрөлийн.", 0, is_default);
            
            if (!fp.webapi_dbres_fill_full("Api_AlreRen-н дансны Төлбөрийн солюшины онол төлөвлөгөөг авав. ", "DC", "api_alrerenAddBranchAcc").is_succeeded)
            {
                fp.Dispose();
                return false;
            }
            fp.Dispose();
            return true;
        }

        /// <summary>
        /// Sends a branch record to the DC web API. The is_for_online_zahialga and mcc_code
        /// parameters here shadow the static members of the same names, so the caller's values are
        /// sent, not the static ones.
        /// </summary>
        public static bool SendBranchToOrion(int local_merchant_id, string conn_database, string branch_code, string hdd_id, string mcc_code, object warehouse_id, bool is_for_online_zahialga)
        {
            FormPlugin fp = new FormPlugin();
            fp.webapi_add_sql_param("local_merchant_id", "Api_ген авав UserID ID-г    ", 0, local_merchant_id);
            fp.webapi_add_sql_param("com_regno", "Api_байршлын код д-р код   ", 50, FormPlugin.com_regno);
            fp.webapi_add_sql_param("db_dans", "Api_байршлын код д-р код   ", 50, conn_database);
            fp.webapi_add_sql_param("com_server", "Api_байршлын код д-р код   ", 50, FormPlugin.com_server);
            fp.webapi_add_sql_param("branch_code", "Api_байршлын код д-р код   ", 50, branch_code);
            fp.webapi_add_sql_param("mcc_code", "Api_байршлын код д-р код   ", 50, mcc_code);
            fp.webapi_add_sql_param("is_for_online_zahialga", "Api_төрөл төлөвлөгөө авах фонт ашигтай төрөл байгаль таважиг дэлхий сансар тэхэр. Эх сурвалж ашиглаварчий төрөлийн.", 0, is_for_online_zahialga);
            if (!fp.webapi_dbres_fill_full("Api_AlreRen branch-н орион дээрх төрөл төлөвлөгөө авав. ", "DC", "Api_AlreRenSendBranch <> BRANCH: " + branch_code).is_succeeded)
            {
                fp.Dispose();
                return false;
            }
            fp.Dispose();
            return true;
        }

        /// <summary>
        /// Asks the DC web API to delete a branch identified by merchant id, company and branch
        /// code, and returns whether the call succeeded.
        /// </summary>
        public static bool DeleteBranchFromOrion(int local_merchant_id, string branch_code, string conn_database)
        {
            FormPlugin fp = new FormPlugin();
            fp.webapi_add_sql_param("local_merchant_id", "Api_ген авав UserID ID-г    ", 0, local_merchant_id);
            fp.webapi_add_sql_param("com_regno", "Api_байршлын код д-р код   ", 50, FormPlugin.com_regno);
            fp.webapi_add_sql_param("db_dans", "Api_байршлын код д-р код   ", 50, conn_database);
            fp.webapi_add_sql_param("com_server", "Api_байршлын код д-р код   ", 50, FormPlugin.com_server);
            fp.webapi_add_sql_param("branch_code", "Api_байршлын код д-р код   ", 50, branch_code);
            if (!fp.webapi_dbres_fill_full("Api_AlreRen-н Бэлтгэлийн сунгагдаагүй төрөл төлөвлөгөө буюу нөөцөөс цэвэр сан миний-ин шиграл сунгасан төлөвлөгөөниий нэвт төлөвлөгөө төрөл төүнд буюу тоз согно төү өд төүн төодоггүй төүн мандлтөүн төү усэж төү9 төүдүүдлөр төд төгү19. сварог сунгасьт. *//мэдачилгаа хийнэ.", "DC", "Api_AlreRenDeleteBranch <> BRANCH: " + branch_code).is_succeeded)
            {
                fp.Dispose();
                return false;
            }
            fp.Dispose();
            return true;
        }

        /// <summary>
        /// Returns the merchant's pay id read from the first supplier_profile row for the given
        /// regno. It returns an empty string when the call fails or no row comes back.
        /// </summary>
        public static string GetMerchantPayIDFromOrion(string regno)
        {
            string merchantpay_id = string.Empty;
            FormPlugin fp = new FormPlugin();
            DataSet DS = new DataSet();
            fp.webapi_add_sql_param("com_regno", "Api_байршлын код д-р код   ", 50, regno);
            FormPlugin.Common_Output api_out = fp.webapi_dbres_fill_full(DS, "Api_AlreRen merchant-р-н merchant-н AlreRen id-г татна   ", false, "DC", "supplier_profile", "Api_Мерчантын AlreRen id-г татна. com_regno: '" + regno + "'");
            if (!api_out.is_succeeded)
            {
                fp.Dispose();
                return string.Empty;
            }
            fp.Dispose();
            // The FormPlugin is already disposed here; only the filled DataSet is read after that
            // point.
            if (DS.Tables["supplier_profile"].Rows.Count > 0)
            {
                DataRow hr = DS.Tables["supplier_profile"].Rows[0];
                merchantpay_id = hr["Api_AlreRen түзд мерчантын pay_id   "].ToString().Trim();
                // When the card-number column is non-empty it is appended after a "; " separator.
                // Pay id P1 with card C9 yields "P1; " plus the label and C9.
                if (hr["Api_AlreRen төлбөрийн картын ICMEL №    "].ToString().Trim() != string.Empty)
                {
                    merchantpay_id = merchantpay_id + "; Api_AlreRen төлбөрийн картюл №: " + hr["Api_AlreRen төлбөрийн картын ICMEL №    "].ToString().Trim();
                }
            }
            DS.Tables.Clear();
            DS.Dispose();
            return merchantpay_id;
        }

        /// <summary>
        /// GETs /cityProvinceList and returns the deserialized list. It returns null on failure,
        /// which lets callers tell a failed call apart from an empty list. It uses the same client
        /// setup and 401 refresh as the other AlreRen methods.
        /// </summary>
        public static List<AlreRen_CityProvince> AlreRenGetCityProvince(bool is_silent = true)
        {
            HttpResponseMessage response;
            string error_title;
            string error_method;
            List<AlreRen_CityProvince> alreren_merchant_list = null;
            error_method = string.Empty;
            var rpm = "AlreRenGetCityProvince> ";
            error_title = rpm;
            if (AlreRen_Client == null)
            {
                myHttpClient = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false,
                });
                myHttpClient.Timeout = TimeSpan.FromSeconds(60);
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            for (int qq = 0; qq < 3; qq++)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The list endpoints use GET, so no body is built. Only the Authorization and
                    // Accept-Encoding headers go with the request.
                    response = AlreRen_Client.GetAsync(new Uri(AlreRen_Base_URL + "/cityProvinceList")).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        alreren_merchant_list = JsonConvert.DeserializeObject<List<AlreRen_CityProvince>>(response.Content.ReadAsStringAsync().Result);
                    }
                    else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                        {
                            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                            if (qq < 2)
                            {
                                continue;
                            }
                            error_method = error_title + "Холболтдоо алдаа гарлаа. Статусын код: " + ((int)response.StatusCode).ToString() + ". Discount сервертэй үндсэндээ холболт тогтоогүй учир токэн авч чадаагүй. Дахин бэлтгэл хийж шарагдуулж __ token авна уу.";
                        }
                        else
                        {
                            error_method = error_title + "Системд алдаа гарлаа. 010 Саатуулсан токайн. FQ-ын мэдээгээр системийн алдаанаас шалттай тул инходког үндсэндээ холболт тогтоогүй учир __. Статусын код: " + ((int)response.StatusCode).ToString() + ".";
                        }
                    }
                    else
                    {
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        if (contentResult.Trim() == string.Empty)
                        {
                            contentResult = response.ToString();
                        }
                        contentResult = contentResult.Substring(0, contentResult.Length > 350 ? 350 : contentResult.Length);
                        error_method = error_title + "Холболтын алдаа: "
                            + ((int)response.StatusCode).ToString() + ": " + contentResult;
                    }
                }
                catch (Exception ex)
                {
                    bool is_succeeded = false;
                    if (ex is TaskCanceledException) //is Timeout
                    {
                        if ((ex as TaskCanceledException).CancellationToken != null &&
                            !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                        {
                            is_succeeded = true; //Timeout
                        }
                    }
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is TimeoutException)
                        {
                            is_succeeded = true;
                        }
                    }
                    string innerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                        {
                            is_succeeded = true;
                        }
                        else
                        {
                            innerExceptionStr = ex.InnerException.Message;
                        }
                    }
                    error_method = error_title + "Холболтын алдаа: "
                                    + (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                    + " : " + ex.Message
                                    + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
                }
                break;
            }
            if (error_method != string.Empty)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.is_internet_has_problem = true;
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Сүлжээний холболт саатсантай холбоотой AlreRenCreateInvoie-д холбогдоод сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.");
                }
                else
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(error_method);
                }
                // Any recorded error discards a list that might already have been deserialized and
                // returns null.
                return null;
            }
            FormPlugin.is_internet_has_problem = false;
            return alreren_merchant_list;
        }

        /// <summary>
        /// GETs /districtSoumList for one city/province code and returns the deserialized list, or
        /// null on failure. Apart from its query parameter it follows the same flow as
        /// AlreRenGetCityProvince.
        /// </summary>
        public static List<AlreRen_DistrictSoum> AlreRenGetDistrictSoum(string city_province_code, bool is_silent = true)
        {
            HttpResponseMessage response;
            string response_message, rpm;
            rpm = "AlreRenGetDistrictSoum> ";
            List<AlreRen_DistrictSoum> alreren_merchant_list = null;
            response_message = string.Empty;
            if (AlreRen_Client == null)
            {
                myHttpClient = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false,
                });
                myHttpClient.Timeout = TimeSpan.FromSeconds(60);
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
                myHttpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            for (int qq = 0; qq < 3; qq++)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The code is appended to the query string as given, so an empty code sends
                    // cityProvinceCode= with no value.
                    response = AlreRen_Client.GetAsync(new Uri(AlreRen_Base_URL + "/districtSoumList?cityProvinceCode=" + city_province_code)).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        alreren_merchant_list = JsonConvert.DeserializeObject<List<AlreRen_DistrictSoum>>(response.Content.ReadAsStringAsync().Result);
                    }
                    else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                        {
                            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                            if (qq < 2)
                            {
                                continue;
                            }
                            response_message = rpm + "Холболтдоо алдаа гарлаа. Статусын код: " + ((int)response.StatusCode).ToString() + ". Discount сервертэй үндсэндээ холболт тогтоогүй учир токэн авч чадаагүй. Дахин бэлтгэл хийж шарагдуулж __ token авна уу.";
                        }
                        else
                        {
                            response_message = rpm + "Системд алдаа гарлаа. 010 Саатуулсан токайн. FQ-ын мэдээгээр системийн алдаанаас шалттай тул инходког үндсэндээ холболт тогтоогүй учир __. Статусын код: " + ((int)response.StatusCode).ToString() + ".";
                        }
                    }
                    else
                    {
                        string contentResult = response.Content.ReadAsStringAsync().Result;
                        if (contentResult.Trim() == string.Empty)
                        {
                            contentResult = response.ToString();
                        }
                        contentResult = contentResult.Substring(0, contentResult.Length > 350 ? 350 : contentResult.Length);
                        response_message = rpm + "Холболтын алдаа: "
                            + ((int)response.StatusCode).ToString() + ": " + contentResult;
                    }
                }
                catch (Exception ex)
                {
                    bool is_succeeded = false;
                    if (ex is TaskCanceledException) //is Timeout
                    {
                        if ((ex as TaskCanceledException).CancellationToken != null &&
                            !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                        {
                            is_succeeded = true; //Timeout
                        }
                    }
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException is TimeoutException)
                        {
                            is_succeeded = true;
                        }
                    }
                    string innerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains(System.Net.HttpStatusCode.Unauthorized.ToString()))
                        {
                            is_succeeded = true;
                        }
                        else
                        {
                            innerExceptionStr = ex.InnerException.Message;
                        }
                    }
                    response_message = rpm + "Холболтын алдаа: "
                                    + (is_succeeded ? "Сервертэй холбогдоход үл таарах учир үүссэн прокси алдаа болно." : string.Empty)
                                    + " : " + ex.Message
                                    + (innerExceptionStr != string.Empty ? "; inner_exception: " + innerExceptionStr : string.Empty);
                }
                break;
            }
            if (response_message != string.Empty)
            {
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.is_internet_has_problem = true;
                    PluginInterface.FormPlugin.SetOrShowErrMsg("Сүлжээний холболт саатсантай холбоотой AlreRenCreateInvoie-д холбогдоод сервертэй холбогдохгүй байна. Устгасан бэлтгэлдсэн апп-г дахин суулгаж ажиллуулна уу.");
                }
                else
                {
                    if (!is_silent) PluginInterface.FormPlugin.SetOrShowErrMsg(response_message);
                }
                return null;
            }
            FormPlugin.is_internet_has_problem = false;
            return alreren_merchant_list;
        }
        #endregion

        #region Decode
        /// <summary>
        /// Reverses the stored password encryption. It base64-decodes the input and decrypts it
        /// with TripleDES in ECB mode, using a key derived from a fixed seed. An input that is not
        /// valid base64, or ciphertext that does not fit the key, throws, and the exception is not
        /// caught here.
        /// </summary>
        private static string Decode_Password(string base64EncodedData)
        {
            byte[] decryptedByteArray = Convert.FromBase64String(base64EncodedData);
            // Base64_32 shifts each character of the seed before hashing, so the key depends on
            // that transformed text rather than the literal.
            string password = Base64_32("<DECRYPTION_SEED>");
            MD5CryptoServiceProvider hashmd5;
            byte[] tdesKey;
            hashmd5 = new MD5CryptoServiceProvider();
            // The seed is hashed as UTF-32 bytes. MD5's 16-byte output serves as a two-part
            // TripleDES key, and the same derivation must be used on the encrypting side.
            tdesKey = hashmd5.ComputeHash(Encoding.UTF32.GetBytes(password));
            hashmd5.Clear();
            // ISO10126 padding must match the encrypting side; with another padding mode the final
            // block would not unpad.
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider()
            {
                Key = tdesKey,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.ISO10126
            };
            var trFrm = tdes.CreateDecryptor();
            byte[] byRet = trFrm.TransformFinalBlock(decryptedByteArray, 0, decryptedByteArray.Length);
            tdes.Clear();
            // The plaintext is read as UTF-32, so the password must have been encrypted from
            // UTF-32 bytes as well.
            return Encoding.UTF32.GetString(byRet);
        }

        /// <summary>
        /// Despite its name this performs no base64. It returns a new string in which each
        /// character's code point is raised by twice its 1-based position.
        /// </summary>
        private static string Base64_32(string str)
        {
            string data = String.Empty;
            for (int qq = 0; qq < str.Length; qq++)
            {
                // Worked example: "AA" becomes "CE", since index 0 adds 2 (65 becomes 67) and
                // index 1 adds 4 (65 becomes 69). Results are concatenated one character at a
                // time.
                data += Char.ConvertFromUtf32(str[qq] + (qq + 1) * 2);
            }
            return data;
        }
        #endregion
    }
}
