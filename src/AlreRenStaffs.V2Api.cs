/*
 * Wraps a remote payment API reached through the shared AlreRen_Client, plus SQL run on the
 * orionInner database through the general/exec_sql route of FormPlugin.GetResultFromWebapi, plus
 * local SQL on connInner. AlreRen_Get_Token must succeed before the other AlreRen API calls. They
 * read AlreRen_Token for the Bearer header, and for the terminal id used to renew it after a 401.
 * Get_AlreRenOrSocialpayConfig fills the base URL, username and decrypted password in static
 * fields. Each token is cached in memory and in a local merchant row so it can be reused. The
 * AlreRen API methods retry only after a 401 followed by a successful renewal, at most three
 * requests, and report failures through FormPlugin.SetOrShowErrMsg and
 * FormPlugin.is_internet_has_problem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Data.SqlClient;
using PluginInterface;
using System.Data;
using System.Drawing;

namespace AlroVik
{
    /// <summary>
    /// AlreRen системийн холболт хийх AlreRenStaffs гэсэн class.
    /// </summary>
    public class AlreRenStaffs
    {
        /// <summary>
        /// connInner утга.
        /// </summary>
        public static SqlConnection connInner = null; //table lock ashiglad/tran hiih uchir connInner-ee avch ashiglana

        #region "AlreRen Api params"

        /// <summary>
        /// One HttpClient shared by every AlreRen_* call in this class. Whichever method runs first
        /// creates it, so its handler settings (decompression on or off) depend on call order. Its
        /// DefaultRequestHeaders.Authorization carries the credential for all of them.
        /// </summary>
        static HttpClient qp_client = null;//GetCityProvince,GetDistrictSoum,GetAccountInfo
        /// <summary>
        /// AlreRen_Client утга.
        /// </summary>
        public static HttpClient AlreRen_Client { get => qp_client; set => qp_client = value; }
        /// <summary>
        /// Default base address only. Get_AlreRenOrSocialpayConfig overwrites this backing field
        /// with the URL read from the configuration row, so after a successful load
        /// AlreRen_Base_URL points wherever that row says.
        /// </summary>
        static string qp_base_url = "https://quickqr-test.alreren.mn";
        /// <summary>
        /// AlreRen_Base_URL утга.
        /// </summary>
        public static string AlreRen_Base_URL { get => qp_base_url; set => qp_base_url = value; }

        /*---------ALREREN MERCHANT TOKEN DATA-------*/
        static AlreRen_Token_Class qp_token = null;
        /// <summary>
        /// AlreRen_Token утга.
        /// </summary>
        public static AlreRen_Token_Class AlreRen_Token { get => qp_token; set => qp_token = value; }
        /// <summary>
        /// Filled by Get_AlreRenOrSocialpayConfig. While it is empty, AlreRen_Get_Token reloads the
        /// configuration before it asks for a token.
        /// </summary>
        static string alreren_api_username = string.Empty;
        /// <summary>
        /// The decrypted password produced by DecryptApiPassword, paired with the username to build
        /// the Basic header for the token request.
        /// </summary>
        static string alreren_api_password = string.Empty;
        /*------Sohin handeltiin ALREREN TOKEN DATA-------*/
        /// <summary>
        /// local_merchant_id утга.
        /// </summary>
        public static int local_merchant_id = -1;
        /// <summary>
        /// branch_code утга.
        /// </summary>
        public static string branch_code = string.Empty;
        /*----------------Online zahialga----------------*/
        static bool alreren_is_for_online_zahialga = false;
        /// <summary>
        /// is_for_online_zahialga утга.
        /// </summary>
        public static bool is_for_online_zahialga { get { return alreren_is_for_online_zahialga; } set { if (alreren_is_for_online_zahialga != value) alreren_alreren_api_username_changed = true; alreren_is_for_online_zahialga = value; } }
        /// <summary>
        /// Set by the is_for_online_zahialga setter only when that flag actually changes value. The
        /// next AlreRen_Get_Token call then reloads credentials from the other configuration table,
        /// and the flag is cleared only after that reload succeeds.
        /// </summary>
        static bool alreren_alreren_api_username_changed = false;
        /// <summary>
        /// mcc_code утга.
        /// </summary>
        public static string mcc_code = string.Empty;
        /// <summary>
        /// is_supplier_online_zahialga утга.
        /// </summary>
        public static bool is_supplier_online_zahialga = false;
        #endregion
        #region "AlreRenStaffs Functions"
        /// <summary>
        /// AlreRen Токен авах function.
        /// </summary>
        /// <param name="terminal_id">терминал ID оруулах.</param>
        /// <param name="is_silent">Алдааг харуулахгүй эсэх.</param>
        public static bool AlreRen_Get_Token(String terminal_id,bool is_silent=true)
        {
            // Creates the shared client here without decompression or Accept-Encoding headers; if
            // another method created it first, that method's settings are kept. Redirects are not
            // followed and cookies are not stored between calls.
            if (AlreRen_Client == null)
            {
                /*AlreRen client*/
                var clientHandler1 = new HttpClientHandler
                {
                    AllowAutoRedirect = false, UseCookies = false
                };
                AlreRen_Client = new HttpClient(clientHandler1);
                // The sixty-second timeout applies to every request on the shared client,
                // including the retries made by the other methods.
                AlreRen_Client.Timeout = TimeSpan.FromSeconds(60);
            }
            // Credentials are loaded when they were never loaded, or when the online-order flag
            // has switched configuration tables since the last load.
            if(alreren_api_username==string.Empty || alreren_alreren_api_username_changed==true)
            {
                // On a failed load nothing else is tried, and the state that triggered the load
                // stays as it was, so the next call attempts the load again.
                if(Get_AlreRenOrSocialpayConfig()==false)
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg("AlreRen-н мэдээлэл авахад алдаа гарсан учир холбогдож чадсангүй!");
                    return false;
                }
                alreren_alreren_api_username_changed = false;
            }
            // The stored token is read only when no in-memory token is usable and both
            // local_merchant_id and branch_code are set. If AlreRen_Token is still active, or the
            // merchant context is unset, this block is skipped and a new token is requested below.
            if ((AlreRen_Token == null || (AlreRen_Token!=null && !AlreRen_Token.IsActive()))&& local_merchant_id>-1 && branch_code!=string.Empty)
            {
                DataSet ds = new DataSet();
                // Both queries below use the same @py_merchant_id and @py_branch_code values,
                // added through FormPlugin.DBRes before the Fill call.
                FormPlugin.DBRes.AddParam(new SqlParameter("py_merchant_id", System.Data.SqlDbType.Int)).Value = local_merchant_id;
                FormPlugin.DBRes.AddParam(new SqlParameter("py_branch_code", System.Data.SqlDbType.NVarChar, 50)).Value = branch_code;
                // The online-order flag picks the table that holds the cached token: py_merchants
                // keyed by id, or py_webonline_accs keyed by py_merchant_id. The update after a
                // fresh token makes the same choice, so reads and writes hit one table.
                if(is_for_online_zahialga==false)
                    FormPlugin.DBRes.Fill(ds, "select alreren_access_token_value,alreren_access_token_date_started from py_merchants where id=@py_merchant_id and branch_code=@py_branch_code", "Table", CommandType.Text, false, connInner, null);
                else
                    FormPlugin.DBRes.Fill(ds, "select alreren_access_token_value,alreren_access_token_date_started from py_webonline_accs where py_merchant_id=@py_merchant_id and branch_code=@py_branch_code", "Table", CommandType.Text, false, connInner, null);
                // A row counts only if its token column is neither null, DBNull nor empty text.
                // Any other case falls through to a network request.
                if (ds.Tables["Table"].Rows.Count>0 && ds.Tables["Table"].Rows[0]["alreren_access_token_value"] != null && ds.Tables["Table"].Rows[0]["alreren_access_token_value"]!=DBNull.Value && ds.Tables["Table"].Rows[0]["alreren_access_token_value"].ToString()!=string.Empty)
                {
                    // The start date must convert to DateTime. The same value serves both the age
                    // check and the rebuilt in-memory token, so both measure age from one origin.
                    DateTime date_started = Convert.ToDateTime(ds.Tables["Table"].Rows[0]["alreren_access_token_date_started"]);
                    // The reuse window is 1439 minutes, one minute under a day. Example: a token
                    // saved 1438 minutes ago is reused; one saved 1439 or more minutes ago is
                    // replaced by a network request.
                    if ((DateTime.Now - date_started).TotalMinutes < (1440 - 1))
                    {
                        // The cached row stores only the token text and its start time. The other
                        // fields are filled with fixed values (Bearer, 86399 seconds, default
                        // scope) and the caller's terminal_id.
                        AlreRen_Token = new AlreRen_Token_Class();
                        AlreRen_Token.access_token = ds.Tables["Table"].Rows[0]["alreren_access_token_value"].ToString();
                        AlreRen_Token.date_started = date_started;
                        AlreRen_Token.terminal_id = terminal_id;
                        AlreRen_Token.token_type = "Bearer";
                        AlreRen_Token.expires_in = "86399";
                        AlreRen_Token.scope = "default";
                        // Returning here skips the network entirely. The header must be set now
                        // because the other methods only set it when it is null.
                        AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                        return true;
                    }
                }
            }
            // Token requests use HTTP Basic authentication: username and password joined by a
            // colon, UTF-8 encoded, then Base64. This replaces any Bearer header on the shared
            // client, and it is switched back to Bearer only on a successful response.
            AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(alreren_api_username + ":" + alreren_api_password)));
            // The body is built by string concatenation, so terminal_id must not contain
            // characters that need JSON escaping.
            var requestContent = new StringContent("{ \"terminal_id\": \"" + terminal_id + "\"}", Encoding.UTF8, "application/json");
            string error = string.Empty;
            try
            {

                // ServicePointManager.SecurityProtocol is process-wide in .NET Framework. Setting
                // it to Tls12 affects every later connection in the process, not just this client.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // Blocks on the async call with .Result. Failures then arrive wrapped in
                // AggregateException, which is why the catch below looks at InnerException.
                HttpResponseMessage response = AlreRen_Client.PostAsync(AlreRen_Base_URL + "/v2/auth/token", requestContent).Result;
                if (response.IsSuccessStatusCode)
                {
                    // The response JSON replaces AlreRen_Token entirely. The local start time and
                    // terminal id are then stamped on it, because the cached row and the
                    // 1439-minute check both depend on date_started.
                    AlreRen_Token = JsonConvert.DeserializeObject<AlreRen_Token_Class>(response.Content.ReadAsStringAsync().Result);
                    AlreRen_Token.date_started = DateTime.Now;
                    AlreRen_Token.terminal_id = terminal_id;
                    AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                    // Stores the new token through connInner so a later call can reuse it.
                    // ExecuteNonQuery needs an open connection, so connInner must already be open
                    // here.
                    SqlCommand cmd = new SqlCommand(string.Empty, connInner);
                    if(is_for_online_zahialga==false)
                        cmd.CommandText = "update py_merchants set alreren_access_token_value=@alreren_access_token_value,alreren_access_token_date_started=@alreren_access_token_date_started where id=@py_merchant_id and branch_code=@py_branch_code";
                    else
                        cmd.CommandText = "update py_webonline_accs set alreren_access_token_value=@alreren_access_token_value,alreren_access_token_date_started=@alreren_access_token_date_started where py_merchant_id=@py_merchant_id and branch_code=@py_branch_code";
                    // The same merchant id and branch code that selected the cached row pick the
                    // row to update. If no row matches, nothing is written and the method still
                    // succeeds.
                    cmd.Parameters.Add("py_merchant_id", SqlDbType.Int).Value = local_merchant_id;
                    cmd.Parameters.Add("py_branch_code", SqlDbType.NVarChar, 50).Value = branch_code;
                    cmd.Parameters.Add("alreren_access_token_value", SqlDbType.NVarChar, 1000).Value = AlreRen_Token.access_token;
                    cmd.Parameters.Add("alreren_access_token_date_started", SqlDbType.DateTime).Value = AlreRen_Token.date_started;
                    try
                    {
                        // A database error here fails the whole call even though the token was
                        // already obtained. AlreRen_Token and the Bearer header stay set on the
                        // client.
                        cmd.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        // This path releases the command the same way as the normal path below and
                        // returns at once; the internet check further down is not consulted here.
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        if(is_silent==false)
                            FormPlugin.SetOrShowErrMsg("AlreRen-н мэдээлэл авахад алдаа гарсан учир холбогдож чадсангүй! - Алдаа: " + ex.Message);
                        return false;
                    }
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                }
                else
                {
                    // Non-success bodies are kept only up to 150 characters. Example: a
                    // 400-character body becomes its first 150 characters, prefixed by the numeric
                    // status code.
                    string res_cont = response.Content.ReadAsStringAsync().Result;
                    res_cont = res_cont.Substring(0, res_cont.Length > 150 ? 150 : res_cont.Length);
                    error = ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                }
            }
            catch (Exception ex)
            {
                bool is_thallet = false;
                // The flag that adds the bracketed hint is set in three cases: the exception is a
                // TaskCanceledException whose token was not cancelled, the inner exception is a
                // TimeoutException, or the inner message mentions an invalid remote certificate.
                if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                {
                    bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                    if (isTimeout)
                        is_thallet = true;
                }
                else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                {
                    is_thallet = true;
                }
                // This method adds the full inner exception via ToString, stack trace included;
                // the other methods add only its Message. A certificate failure adds the hint
                // instead of the inner text.
                string add_err = string.Empty;
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                    {
                        is_thallet = true;
                    }
                    else
                    {
                        add_err = ex.InnerException.ToString();
                    }
                }
                error = "AlreRen-н мэдээлэл авахад алдаа гарсан учир төлбөр төлөх боломжгүй байна.Холбогдож чадсангүй тул та дахин оролдоно уу!" + (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
            }
            // A success status whose access_token is empty or whitespace is still a failure.
            // AlreRen_Token is non-null whenever error is empty here, because error stays empty
            // only after the success branch assigned it.
            if (error == string.Empty && AlreRen_Token.access_token.Trim() == string.Empty)
                error = "Алдаа: Токен хоосон байна!";
            if (error != string.Empty)
            {
                // Connectivity is checked again before reporting. When the check fails, the global
                // problem flag is raised and the generic internet message is shown even if
                // is_silent is true. Otherwise the detailed error is shown only for non-silent
                // calls.
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connetion
                    FormPlugin.is_internet_has_problem = true;
                    FormPlugin.SetOrShowErrMsg("Интернэт холболт суларсан учир дахин оролдоно уу!");
                }
                else
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg(error);
                }
                return false;
            }
            // Success clears the shared FormPlugin.is_internet_has_problem flag that the failure
            // path above sets.
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// AlreRenCreateMerchant Merchant үүсгэх function.
        /// </summary>
        /// <param name="merchant_info">Merchant-ийн мэдээлэл авах.</param>
        /// <param name="new_merchant">Шинэ merchant.</param>
        /// <param name="is_silent">Алдааг харуулахгүй эсэх.</param>
        public static bool AlreRenCreateMerchant(AlreRen_Merchant_Class merchant_info, out AlreRen_Merchant_Class new_merchant, bool is_silent = true)
        {
            // new_merchant is assigned only from a success-status body that parses, so callers get
            // null whenever the method returns false.
            new_merchant = null;
            string error_first = "AlreRen байгууллага үүсгэхэд алдаа гарлаа";
            // If this method creates the shared client, it turns on gzip/deflate decompression and
            // advertises both encodings. Those settings then also apply to AlreRen_Get_Token and
            // every other caller.
            if (AlreRen_Client == null)
            {
                /*AlreRen client*/
                var clientHandler1 = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false
                };
                AlreRen_Client = new HttpClient(clientHandler1);
                AlreRen_Client.Timeout = TimeSpan.FromSeconds(60);
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("gzip"));
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("deflate"));
            }
            // Requires AlreRen_Token to be set by an earlier successful AlreRen_Get_Token, since
            // access_token is read here outside any try block. The header is filled only when
            // missing, so an existing Basic or stale Bearer header is left for the 401 path to
            // replace.
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            string error = string.Empty;
            // The trailing break ends the loop after one pass unless a 401 is followed by a
            // successful token renewal. Example: 401, 401, 401 gives three POSTs and a try-again
            // error on the third; 401 then 200 gives two POSTs and success.
            for (int i1 = 0; i1 < 3; i1++)
            {
                try
                {
                    var requestContent = new StringContent(JsonConvert.SerializeObject(merchant_info), Encoding.UTF8, "application/json");
                    string url = AlreRen_Base_URL;
                    // merchant_info.type picks the endpoint: company and person each have their
                    // own path. Any other value leaves url as the bare base address, and the POST
                    // is sent there.
                    if (merchant_info.type == "company")
                        url += "/v2/merchant/company";
                    if (merchant_info.type == "person")
                        url += "/v2/merchant/person";
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpResponseMessage response = AlreRen_Client.PostAsync(url, requestContent).Result;
                    // A success status is enough here; the parsed body is returned as is, with no
                    // check of any error field inside it.
                    if (response.IsSuccessStatusCode)
                    {
                        string res_cont = response.Content.ReadAsStringAsync().Result;
                        new_merchant = JsonConvert.DeserializeObject<AlreRen_Merchant_Class>(res_cont);
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {//Bearer token expired - ahin tokenoo arilgaj shineer avna
                            // Renewal uses the terminal id stored on the current token and the
                            // same is_silent setting, so its own errors are shown or suppressed
                            // the same way.
                            bool is_token_ok = AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent);
                            if (is_token_ok)
                            {
                                // Rewrites the Bearer header from the renewed token, keeping the
                                // shared client in step with AlreRen_Token before the retry.
                                AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                                // On the third pass the renewed token is not tried again. The call
                                // ends with an error that asks the user to retry.
                                if (i1 >= 2)
                                {
                                    error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", Дахин оролдоно уу!";
                                    break;
                                }
                                continue;
                            }
                            else
                                error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", нэвтрэх токен шинэчлэхэд алдаа гарлаа!";
                        }
                        else
                        {
                            // An empty body falls back to response.ToString(), which includes the
                            // status line and headers. The text is then cut to 350 characters.
                            string res_cont = response.Content.ReadAsStringAsync().Result;
                            if (res_cont.Trim() == string.Empty)
                                res_cont = response.ToString();
                            res_cont = res_cont.Substring(0, res_cont.Length > 350 ? 350 : res_cont.Length);
                            error = error_first + ": " + ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same classification of timeouts and certificate failures as in
                    // AlreRen_Get_Token, but only the inner exception's Message is kept as extra
                    // detail.
                    bool is_thallet = false;
                    if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                        if (isTimeout)
                            is_thallet = true;
                    }
                    else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                    {
                        is_thallet = true;
                    }
                    string add_err = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                        {
                            is_thallet = true;
                        }
                        else
                        {
                            add_err = ex.InnerException.Message;
                        }
                    }
                    error = error_first + ": " + (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
                }
                // Every pass that reaches this line ends the loop: success, a non-401 error, a
                // failed renewal or an exception.
                break;
            }
            // Reporting matches AlreRen_Get_Token. When offline, the connectivity message is shown
            // regardless of is_silent; otherwise the detailed error is shown only when not silent.
            if (error != string.Empty)
            {
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connetion
                    FormPlugin.is_internet_has_problem = true;
                    FormPlugin.SetOrShowErrMsg("Интернэт холболт суларсан учир дахин оролдоно уу!");
                }
                else
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg(error);
                }
                return false;
            }
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// AlreRenCreateInvoie Нэхэмжлэх үүсгэх function.
        /// </summary>
        /// <param name="invoice_info">Нэхэмжлэхийн мэдээлэл авах.</param>
        /// <param name="new_invoice">Шинэ нэхэмжлэх.</param>
        /// <param name="is_silent">Алдааг харуулахгүй эсэх.</param>
        public static bool AlreRenCreateInvoie(AlreRen_Invoice_Class invoice_info, out AlreRen_Invoice_Class new_invoice, bool is_silent = true)
        {
            // Unlike the merchant call, new_invoice can be non-null when false is returned. A
            // success-status body that carries an error field is still handed back through
            // new_invoice.
            new_invoice = null;
            string error_first = "AlreRen нэхэмжлэх үүсгэхэд алдаа гарлаа";
            if (AlreRen_Client == null)
            {
                /*AlreRen client*/
                var clientHandler1 = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false
                };
                AlreRen_Client = new HttpClient(clientHandler1);
                AlreRen_Client.Timeout = TimeSpan.FromSeconds(60);
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("gzip"));
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("deflate"));
            }
            // Same precondition as AlreRenCreateMerchant: AlreRen_Token must already exist,
            // because its access_token is read here.
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            string error = string.Empty;
            for (int i1 = 0; i1 < 3; i1++)
            {
                try
                {
                    var requestContent = new StringContent(JsonConvert.SerializeObject(invoice_info), Encoding.UTF8, "application/json");
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // POSTs the serialized invoice to /v2/invoice. The retry and renewal rules are
                    // the same as in the merchant call.
                    HttpResponseMessage response = AlreRen_Client.PostAsync(AlreRen_Base_URL + "/v2/invoice", requestContent).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        String res_cont = response.Content.ReadAsStringAsync().Result;
                        new_invoice = JsonConvert.DeserializeObject<AlreRen_Invoice_Class>(res_cont);
                        // A 2xx response can still report failure in its body. A non-empty error
                        // field turns it into an error built from the body's message, with the
                        // success status code in the text.
                        if (new_invoice.error != null && new_invoice.error != string.Empty)
                        {
                            error = error_first + "-2: Status Code:" + ((int)response.StatusCode).ToString() + " - Алдаа: " + new_invoice.message;
                        }
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {//Bearer token expired - ahin tokenoo arilgaj shineer avna
                            if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                            {
                                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                                if (i1 >= 2)
                                {
                                    error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", Дахин оролдоно уу!";
                                    break;
                                }
                                continue;
                            }
                            else
                                error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", нэвтрэх токен шинэчлэхэд алдаа гарлаа!";
                        }
                        else
                        {
                            // Content is checked for null before it is read. An empty body then
                            // falls back to response.ToString() before the 350-character cut.
                            string res_cont = string.Empty;
                            if (response.Content != null)
                                res_cont = response.Content.ReadAsStringAsync().Result;
                            if (res_cont.Trim() == string.Empty)
                                res_cont = response.ToString();
                            res_cont = res_cont.Substring(0, res_cont.Length > 350 ? 350 : res_cont.Length);
                            error = error_first + " function-н төгсгөл дэх алдаа: Status Code:" + ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                        }
                    }
                }
                catch (Exception ex)
                {
                    bool is_thallet = false;
                    if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                        if (isTimeout)
                            is_thallet = true;
                    }
                    else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                    {
                        is_thallet = true;
                    }
                    string add_err = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                        {
                            is_thallet = true;
                        }
                        else
                        {
                            add_err = ex.InnerException.Message;
                        }
                    }
                    error = error_first + ": " + (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
                }
                break;
            }
            if (error != string.Empty)
            {
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connetion
                    FormPlugin.is_internet_has_problem = true;
                    FormPlugin.SetOrShowErrMsg("Интернэт холболт суларсан учир дахин оролдоно уу!");
                }
                else
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg(error);
                }
                return false;
            }
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// AlreRenCheckInvoieStatus Нэхэмжлэхийн статус шалгах function.
        /// </summary>
        /// <param name="invoice_id">Нэхэмжлэхийн ID авч ашиглах.</param>
        /// <param name="invoice_status">Нэхэмжлэхийн статус.</param>
        /// <param name="is_silent">Алдааг харуулахгүй эсэх.</param>
        public static bool AlreRenCheckInvoieStatus(string invoice_id, out AlreRen_Invoice_Status invoice_status, bool is_silent = true)
        {
            // invoice_status is assigned only from a success-status body, so it is null whenever
            // false is returned.
            invoice_status = null;
            string error_first = "AlreRen нэхэмжлэхийн төлөв шалгахад алдаа гарлаа";
            if (AlreRen_Client == null)
            {
                /*AlreRen client*/
                var clientHandler1 = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false
                };
                AlreRen_Client = new HttpClient(clientHandler1);
                AlreRen_Client.Timeout = TimeSpan.FromSeconds(60);
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("gzip"));
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            string error = string.Empty;
            for (int i1 = 0; i1 < 3; i1++)
            {
                try
                {
                    // Requests page_number 0 with at most 100 entries for the given invoice.
                    // invoice_id is concatenated into the JSON, so it must not contain characters
                    // that need escaping.
                    var requestContent = new StringContent("{ \"object_type\": \"INVOICE\", \"offset\":{ \"page_number\": 0,\"page_limit\": 100},\"object_id\": \"" + invoice_id + "\"}", Encoding.UTF8, "application/json");
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // The whole response is deserialized into AlreRen_Invoice_Status; interpreting
                    // the payment state is left to the caller.
                    HttpResponseMessage response = AlreRen_Client.PostAsync(AlreRen_Base_URL + "/v2/payment/check", requestContent).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string res_cont = response.Content.ReadAsStringAsync().Result;
                        invoice_status = JsonConvert.DeserializeObject<AlreRen_Invoice_Status>(res_cont);
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {//Bearer token expired - ahin tokenoo arilgaj shineer avna
                            if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                            {
                                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                                if (i1 >= 2)
                                {
                                    error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", Дахин оролдоно уу!";
                                    break;
                                }
                                continue;
                            }
                            else
                                error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", нэвтрэх токен шинэчлэхэд алдаа гарлаа!";
                        }
                        else
                        {
                            string res_cont = response.Content.ReadAsStringAsync().Result;
                            if (res_cont.Trim() == string.Empty)
                                res_cont = response.ToString();
                            res_cont = res_cont.Substring(0, res_cont.Length > 350 ? 350 : res_cont.Length);
                            error = error_first + ": " + ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                        }
                    }
                }
                catch (Exception ex)
                {
                    bool is_thallet = false;
                    if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                        if (isTimeout)
                            is_thallet = true;
                    }
                    else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                    {
                        is_thallet = true;
                    }
                    string add_err = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                        {
                            is_thallet = true;
                        }
                        else
                        {
                            add_err = ex.InnerException.Message;
                        }
                    }
                    error = error_first + ": " + (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
                }
                break;
            }
            if (error != string.Empty)
            {
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connetion
                    FormPlugin.is_internet_has_problem = true;
                    FormPlugin.SetOrShowErrMsg("Интернэт холболт суларсан учир дахин оролдоно уу!");
                }
                else
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg(error);
                }
                return false;
            }
            FormPlugin.is_internet_has_problem = false;
            return true;
        }

        /// <summary>
        /// AlreRenCheckInvoieStatusFromORIONQPay Нэхэмжлэх Орион дээр төлөгдсөн гүйлгээтэй эсэхийг шалгах.
        /// </summary>
        /// <param name="invoice_id">Нэхэмжлэхийн ID авч ашиглах.</param>
        /// <param name="has_error">Алдаа гарсан эсэх.</param>
        public static bool AlreRenCheckInvoieStatusFromORIONQPay(string invoice_id, out bool has_error)
        {
            // Two outcomes are kept apart. The return value says whether a matching transaction
            // row exists. has_error says the lookup itself gave no usable answer, and in that case
            // the return value is false.
            has_error = false;
            bool res = false;

            // The query runs on the database named orionInner through the general/exec_sql web
            // route, not through connInner. It looks for one py_trans row for this invoice id with
            // the fixed state code and transaction type shown.
            FormPlugin.exec_sql_input new_data = new FormPlugin.exec_sql_input();
            new_data.db_name = "orionInner";
            new_data.query = "select top 1 id from py_trans where py_alreren_inv_id=@py_alreren_inv_id and py_statecode='1001' and py_tran_type='F';";
            // The invoice id is bound as an nvarchar(50) parameter rather than spliced into the
            // SQL text.
            new_data.add_param("py_alreren_inv_id", "nvarchar", 50, invoice_id);

            string json_string = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_data), "grlAuto_AlreRenStaffs_AlreRen_Orion_Invoice", true);

            if (new_data.sql_params != null)
                new_data.sql_params.Clear();
            new_data.query = string.Empty;
            // Both an empty string and the literal {} count as failure. Any other reply is parsed
            // as rows of values, and one or more rows means a matching transaction was found.
            if (json_string != "{}" && json_string != string.Empty)
            {
                List<List<object>> py_trans_list = JsonConvert.DeserializeObject<List<List<object>>>(json_string);
                if (py_trans_list.Count > 0)
                {
                    res = true;
                }
                // Only a readable reply clears the global internet-problem flag; a failed lookup
                // leaves the flag as it was.
                FormPlugin.is_internet_has_problem = false;
            }
            else
                has_error = true;
            return res;
        }

        /// <summary>
        /// AlreRen хариуг картинд оруулж харуулах функцэ
        /// </summary>
        /// <param name="EncodeData">AlreRen-с авсан QrText утга оруулж ирсэн.</param>
        public static Image ShowQRCode(string EncodeData)
        {
            // Draws EncodeData as a 150 by 150 QR code with ZXing's BarcodeWriter, with the margin
            // set to 0 so there is no quiet zone. The output is wrapped in a new Bitmap and
            // returned as a System.Drawing Image.
            ZXing.BarcodeWriter Qr_Writer = new ZXing.BarcodeWriter();

            Qr_Writer.Format = ZXing.BarcodeFormat.QR_CODE;

            Qr_Writer.Options.Margin = 0;
            Qr_Writer.Options.Height = 150;
            Qr_Writer.Options.Width = 150;
            Image imgBarcode = new Bitmap(Qr_Writer.Write(EncodeData));
            return imgBarcode;
        }

        /// <summary>
        /// A separate client for the company web API whose headers are independent of
        /// AlreRen_Client. It carries FormPlugin.orion_token as its Bearer credential.
        /// </summary>
        static HttpClient qp_client_orionbank = null;
        /// <summary>
        /// GetDansInfoFromOrionWebapi Банкны дансны мэдээллийг Орион webapi-аас авах.
        /// </summary>
        /// <param name="bank_code">БАНКНЫ КОД ОРУУЛАХ.</param>
        /// <param name="account_number">ДАНСНЫ ДУГААР ОРУУЛАХ.</param>
        public static AlreRen_BankAccountInfo GetDansInfoFromOrionWebapi(string bank_code, string account_number)
        {
            // The result object also carries errors. Failures return it with is_succeeded false
            // and a message; success replaces it with a freshly deserialized instance.
            AlreRen_BankAccountInfo res_ac_info = new AlreRen_BankAccountInfo();
            res_ac_info.is_succeeded = true;
            // A token that is empty or fails FormPlugin.IsTokenValid is renewed up front. If
            // renewal fails, the method returns before any HTTP request.
            if (FormPlugin.orion_token == string.Empty || FormPlugin.IsTokenValid(FormPlugin.orion_token) == false)
            {
                FormPlugin.Common_Output out_out = FormPlugin.GetOrionSuulgatsToken();
                if (out_out.is_succeeded == false)
                {
                    res_ac_info.is_succeeded = false;
                    res_ac_info.message = "Банкны данс шалгахад алдаа гарлаа - Алдаа: " + out_out.msg;
                    return res_ac_info;
                }
            }

            // This client turns on decompression but keeps the default redirect and cookie
            // handling, unlike AlreRen_Client.
            if (qp_client_orionbank == null)
            {
                var clientHandler1 = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
                };
                qp_client_orionbank = new HttpClient(clientHandler1);
                qp_client_orionbank.Timeout = TimeSpan.FromSeconds(60);
            }
            // The header is set only while it is null. A token renewed elsewhere therefore reaches
            // this client only after a 401 here rewrites the header.
            if (qp_client_orionbank.DefaultRequestHeaders.Authorization == null && FormPlugin.orion_token != string.Empty)
            {
                qp_client_orionbank.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", FormPlugin.orion_token);
            }
            string json_string = string.Empty;
            for (int i1 = 0; i1 < 3; i1++)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // bank_code and account_number are appended to the query string without URL
                    // encoding, so both must contain only URL-safe characters.
                    HttpResponseMessage response = qp_client_orionbank.GetAsync(FormPlugin.orion_webapi_url + "/public/general/orion_is_account?account_bank_code=" + bank_code + "&account_number=" + account_number).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        json_string = response.Content.ReadAsStringAsync().Result;
                        res_ac_info.is_succeeded = true;
                    }
                    else
                    {
                        res_ac_info.is_succeeded = false;
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {//Bearer token expired - ahin tokenoo arilgaj shineer avna
                            // A 401 counts as an expired token only when response.ToString()
                            // contains the word Unauthorized. Otherwise the message asks the user
                            // to contact IT and adds the reason phrase.
                            if (response.ToString().IndexOf("Unauthorized") >= 0)
                            {
                                // After a successful renewal the loop continues, up to three GETs
                                // in total. A 401 on the third ends with a token-invalid,
                                // try-again message.
                                FormPlugin.Common_Output out_out = FormPlugin.GetOrionSuulgatsToken();
                                if (out_out.is_succeeded)
                                {
                                    qp_client_orionbank.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", FormPlugin.orion_token);
                                    if (i1 >= 2)
                                    {
                                        res_ac_info.message = "Хоёрдахь удаагаа банкны данс шалгахад алдаа гарлаа - Алдаа: Нэвтрэх токен хүчингүй дахин оролдоно уу!";
                                        break;
                                    }
                                    continue;
                                }
                                else
                                    res_ac_info.message = "Банкны Данс шалгахад алдаа гарлаа - Алдаа: Нэвтрэх токен хүчингүй, дахин токен авахад алдаа гарлаа! " + out_out.msg;
                            }
                            else
                                res_ac_info.message = "Банкны данс шалгахад алдаа гарлаа - Алдаа: Нэвтрэж чадсангүй, IT-нь ажилтанд хандана уу!" + response.ReasonPhrase;
                        }
                        else
                        {
                            // For other statuses the body, or response.ToString() when the body is
                            // empty, is cut to 350 characters and prefixed with the numeric status
                            // code.
                            string res_cont = response.Content.ReadAsStringAsync().Result;
                            if (res_cont.Trim() == string.Empty)
                                res_cont = response.ToString();
                            res_cont = res_cont.Substring(0, res_cont.Length > 350 ? 350 : res_cont.Length);
                            res_ac_info.message = ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception marks failure first. The message then follows the same hint
                    // rules as the payment API methods, without a method-specific prefix.
                    res_ac_info.is_succeeded = false;
                    bool is_thallet = false;
                    if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                        if (isTimeout)
                            is_thallet = true;
                    }
                    else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                    {
                        is_thallet = true;
                    }
                    string add_err = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                        {
                            is_thallet = true;
                        }
                        else
                        {
                            add_err = ex.InnerException.Message;
                        }
                    }
                    res_ac_info.message = (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
                }
                break;
            }
            // On failure, an offline check can replace the detailed message with the connectivity
            // message. Unlike the payment API methods, nothing is shown here and
            // is_internet_has_problem is not changed.
            if (res_ac_info.is_succeeded == false)
            {
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connection
                    res_ac_info.message = "Интернэт холболт суларсан учир дахин оролдоно уу!";
                }
                return res_ac_info;
            }
            else
            {
                // The success body is deserialized into a new object, so is_succeeded and message
                // come from the JSON and the class, not from the true set above. A parse exception
                // gives a failure object carrying the parser's message.
                res_ac_info = null;
                try
                {
                    res_ac_info = JsonConvert.DeserializeObject<AlreRen_BankAccountInfo>(json_string);
                }catch(Exception exp) { res_ac_info = new AlreRen_BankAccountInfo();res_ac_info.is_succeeded = false; res_ac_info.message = "Банкны данс шалгахад алдаа гарлаа - Алдаа:" + exp.Message; }
                return res_ac_info;
            }
        }

        /// <summary>
        /// CreateBranchOnLocal Салбарыг локал баазад үүсгэх.
        /// </summary>
        /// <param name="conn_inner">Холболт авч ашиглах.</param>
        /// <param name="local_merchant_id">Merchant-ийн ID.</param>
        /// <param name="hdd_id">hdd_id авч ашиглах.</param>
        /// <param name="warehouse_id">Warehouse-ийн ID авч ашиглах.</param>
        /// <param name="account_id_shimtgel">Шимтгэлийн дансны ID авч ашиглах.</param>
        public static string CreateBranchOnLocal(SqlConnection conn_inner, int local_merchant_id, string hdd_id, int warehouse_id, int account_id_shimtgel)
        {
            // Inserts one active branch row and returns its new id as text from SELECT @@identity
            // in the same batch. created_branch_code comes from the database function hdd_id(),
            // not from the hdd_id argument.
            SqlCommand cmd = new SqlCommand("insert into py_merchant_codes "
                                            + "(py_merchant_id, branch_code, branch_name, account_id_shimtgel, warehouse_id, "
                                            + "is_active, created_by, created_branch_code ) "
                                            + "values "
                                            + "(@py_merchant_id, @branch_code, @branch_name, @account_id_shimtgel, @warehouse_id, "
                                            + "1, @created_by, hdd_id() )"
                                            + "; select @@identity;", conn_inner);
            // SqlClient will not run a command on a connection with a pending local transaction
            // unless the command's Transaction is set. That is why the command is enlisted right
            // after the transaction is started on conn_inner.
            SqlTransaction tran = FormPlugin.StartTransactionWithConnCheck(conn_inner, true, true);
            cmd.Transaction = tran;
            cmd.Parameters.Add("py_merchant_id", System.Data.SqlDbType.Int).Value = local_merchant_id;
            // The hdd_id argument fills both branch_code and branch_name, so the new branch is
            // identified by that value.
            cmd.Parameters.Add("branch_code", System.Data.SqlDbType.NVarChar, 100).Value = hdd_id;
            cmd.Parameters.Add("branch_name", System.Data.SqlDbType.NVarChar, 100).Value = hdd_id;
            cmd.Parameters.Add("warehouse_id", System.Data.SqlDbType.Int).Value = warehouse_id;
            // A non-positive account_id_shimtgel is stored as NULL. Example: 0 or -1 becomes NULL,
            // while 12 is stored as 12. The leading @ is optional in SqlClient parameter names, so
            // these bind to @account_id_shimtgel just like the unprefixed names bind to theirs.
            if (account_id_shimtgel > 0)
                cmd.Parameters.Add("@account_id_shimtgel", System.Data.SqlDbType.Int).Value = account_id_shimtgel;
            else
                cmd.Parameters.Add("@account_id_shimtgel", System.Data.SqlDbType.Int).Value = DBNull.Value;
            cmd.Parameters.Add("created_by", System.Data.SqlDbType.Int).Value = FormPlugin.UserID;

            string branch_id = string.Empty;
            try
            {
                // ExecuteScalar returns the identity from the trailing SELECT, and ToString turns
                // it into text. Example: an identity of 57 is returned as "57".
                branch_id = cmd.ExecuteScalar().ToString();
            }
            catch (SqlException sqlerr)
            {
                // Only SqlException is handled. The transaction is rolled back with rollback
                // errors ignored, the command is released, the message is shown, and an empty
                // string signals failure.
                try { tran.Rollback(); } catch { }
                cmd.Parameters.Clear();
                cmd.Dispose();
                FormPlugin.SetOrShowErrMsg("AlreRen-н байгууллагад барааны агуулахын мэдээл авахад алдаа гарлаа! - Алдаа:" + sqlerr.Message);
                return string.Empty;
            }
            // The commit happens only after the new id has been read successfully.
            tran.Commit();
            cmd.Parameters.Clear();
            cmd.Dispose();
            return branch_id;
        }

        /// <summary>
        /// SendMerchantToOrion Merchant-ий мэдээллийг Орион рүү явуулж хадгалуулах.
        /// </summary>
        /// <param name="local_merchant_id">Merchant-ийн ID.</param>
        /// <param name="conn_database">database холболт.</param>
        /// <param name="terminal_id">Терминал ID.</param>
        /// <param name="typecode">AlreRen төрөл(merchant байгууллагын төрөл).</param>
        /// <param name="merchant_regno">Байгууллагын регистр.</param>
        /// <param name="merchant_name">Байгууллагын нэр.</param>
        /// <param name="last_name">Овог.</param>
        /// <param name="phone">Утас.</param>
        /// <param name="email">Имэйл.</param>
        /// <param name="city_province_code">Хот/Аймгийн кодыг авч ашиглах.</param>
        /// <param name="district_soum_code">Дүүрэг/Сумын кодыг авч ашиглах.</param>
        /// <param name="customer_name">Харилцагчийн нэр.</param>
        /// <param name="address_other">Бусад хаягын мэдээлэл.</param>
        /// <param name="alreren_mcc_code">AlreRen mcc кодыг авч ашиглах.</param>
        /// <param name="alreren_id">AlreRen ID.</param>
        /// <param name="alreren_vendor_id">AlreRen merchant-ийн ID.</param>
        public static bool SendMerchantToOrion(int local_merchant_id, string conn_database, string terminal_id, string typecode,
            string merchant_regno, string merchant_name, string last_name, string phone, string email, string city_province_code,
            string district_soum_code, string customer_name, string address_other, string alreren_mcc_code,
            string alreren_id, string alreren_vendor_id)
        {
            // Builds one call to the stored procedure oss_save_py_merchant on orionInner and sends
            // it through the general/exec_sql web route. The company is identified by
            // FormPlugin.com_regno, FormPlugin.com_server and the conn_database name.
            FormPlugin.exec_sql_input new_py_merchant = new FormPlugin.exec_sql_input();
            new_py_merchant.db_name = "orionInner";
            new_py_merchant.query = "exec oss_save_py_merchant @py_merchant_id=@py_merchant_id, @com_regno=@com_regno " +
                    ", @com_db_name=@com_db_name" +
                    ", @com_server_name=@com_server_name" +
                    ", @terminal_code_value=@terminal_code_value" +
                    ", @typecode_value=@typecode_value" +
                    ", @merchant_name_value=@merchant_name_value" +
                    ", @merchant_regno_value=@merchant_regno_value" +
                    ", @last_name_value=@last_name_value" +
                    ", @phone_value=@phone_value" +
                    ", @email_value=@email_value" +
                    ", @city_code_value=@city_code_value" +
                    ", @district_code_value=@district_code_value" +
                    ", @customer_name_value=@customer_name_value" +
                    ", @address_other_value=@address_other_value" +
                    ", @alreren_mcc_code=@alreren_mcc_code" +
                    ", @alreren_id=@alreren_id" +
                    ", @alreren_password=@alreren_password" +
                    ", @alreren_terminal_code=@alreren_terminal_code" +
                    ", @alreren_register_no=@alreren_register_no" +
                    ", @alreren_vendor_id=@alreren_vendor_id" +
                    ", @created_by=@created_by;";
            // Every procedure argument is bound as a parameter. terminal_id is sent twice
            // (terminal_code_value and alreren_terminal_code) and merchant_regno twice
            // (merchant_regno_value and alreren_register_no). alreren_password is always sent as
            // DBNull.
            new_py_merchant.add_param("py_merchant_id", "int", 0, local_merchant_id);
            new_py_merchant.add_param("com_regno", "nvarchar", 50, FormPlugin.com_regno);
            new_py_merchant.add_param("com_db_name", "nvarchar", 50, conn_database);
            new_py_merchant.add_param("com_server_name", "nvarchar", 50, FormPlugin.com_server);
            new_py_merchant.add_param("terminal_code_value", "nvarchar", 50, terminal_id);
            new_py_merchant.add_param("typecode_value", "nvarchar", 50, typecode);
            new_py_merchant.add_param("merchant_name_value", "nvarchar", 50, merchant_name);
            new_py_merchant.add_param("merchant_regno_value", "nvarchar", 50, merchant_regno);
            new_py_merchant.add_param("last_name_value", "nvarchar", 50, last_name);
            new_py_merchant.add_param("phone_value", "nvarchar", 50, phone);
            new_py_merchant.add_param("email_value", "nvarchar", 200, email);
            new_py_merchant.add_param("city_code_value", "nvarchar", 50, city_province_code);
            new_py_merchant.add_param("district_code_value", "nvarchar", 50, district_soum_code);
            new_py_merchant.add_param("customer_name_value", "nvarchar", 50, customer_name);
            new_py_merchant.add_param("address_other_value", "nvarchar", 500, address_other);
            new_py_merchant.add_param("alreren_mcc_code", "nvarchar", 50, alreren_mcc_code);
            new_py_merchant.add_param("alreren_id", "nvarchar", 50, alreren_id);
            new_py_merchant.add_param("alreren_password", "nvarchar", 50, DBNull.Value);
            new_py_merchant.add_param("alreren_terminal_code", "nvarchar", 50, terminal_id);
            new_py_merchant.add_param("alreren_register_no", "nvarchar", 50, merchant_regno);
            new_py_merchant.add_param("alreren_vendor_id", "nvarchar", 50, alreren_vendor_id);
            new_py_merchant.add_param("created_by", "int", 0, FormPlugin.UserID);
            string json_string_py_merchant = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_py_merchant), "grl_AlreRenStaffs_SendMerchantToOrion_Merchant", false);

            if (new_py_merchant.sql_params != null)
                new_py_merchant.sql_params.Clear();
            new_py_merchant.query = string.Empty;
            // Only the exact reply text {} counts as failure. Any other answer, including an empty
            // string, returns true.
            if (json_string_py_merchant == "{}")
                return false;
            return true;
        }

        /// <summary>
        /// DeleteBranchAccsFromOrion Салбарын дансуудыг Орион дээрээс устгах.
        /// </summary>
        /// <param name="branch_code">Салбарын кодыг авч ашиглах.</param>
        /// <param name="conn_database">Холболтын database.</param>
        public static bool DeleteBranchAccsFromOrion(string branch_code, string conn_database)
        {
            // Deletes every account row linked to the py_merchant_codes entries that match this
            // company (regno, server and database) and branch_code. A branch with no accounts
            // deletes nothing and still reports success.
            FormPlugin.exec_sql_input new_py_merchant_ac = new FormPlugin.exec_sql_input();
            new_py_merchant_ac.db_name = "orionInner";
            new_py_merchant_ac.query = @"delete py_merchant_accs where py_merchant_code_id in ( select id from py_merchant_codes "
                                    + " where com_regno=@com_regno and com_server_name=@com_server_name and com_db_name=@com_db_name and branch_code=@branch_code)";
            new_py_merchant_ac.add_param("com_regno", "nvarchar", 50, FormPlugin.com_regno);
            new_py_merchant_ac.add_param("com_db_name", "nvarchar", 50, conn_database);
            new_py_merchant_ac.add_param("com_server_name", "nvarchar", 50, FormPlugin.com_server);
            new_py_merchant_ac.add_param("branch_code", "nvarchar", 50, branch_code);
            string json_string = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_py_merchant_ac), "grl_AlreRenStaffs_SendMerchantAccountToOrion_Account_delete_py_merchant_accs_" + branch_code, false);

            if (new_py_merchant_ac.sql_params != null)
                new_py_merchant_ac.sql_params.Clear();
            new_py_merchant_ac.query = string.Empty;
            // Same result test as SendMerchantToOrion: {} means failure, anything else means
            // success, however many rows were deleted.
            if (json_string == "{}")
                return false;
            return true;
        }

        /// <summary>
        /// AddBranchAccToOrion Салбарын дансыг Орион рүү нэмэх.
        /// </summary>
        /// <param name="account_bank_code">Дансны банкны код.</param>
        /// <param name="account_number">Дансны дугаар.</param>
        /// <param name="iban_number">Iban дугаар.</param>
        /// <param name="account_name">Данс нэр.</param>
        /// <param name="is_default">AlreRen дээр default хадгалагдсан эсэх.</param>
        /// <param name="branch_code">Салбарын код авч ашиглах.</param>
        /// <param name="conn_database">Холболтын database.</param>
        public static bool AddBranchAccToOrion(string account_bank_code, string account_number, string iban_number, string account_name, bool is_default, string branch_code, string conn_database)
        {
            // Saves one bank account for a branch through oss_save_py_merchant_code_acc. It passes
            // the company identity plus branch_code, and is_default is sent as a bit.
            FormPlugin.exec_sql_input new_py_merchant_ac = new FormPlugin.exec_sql_input();
            new_py_merchant_ac.db_name = "orionInner";
            new_py_merchant_ac.query = "exec oss_save_py_merchant_code_acc @com_regno=@com_regno , @com_db_name=@com_db_name, @com_server_name=@com_server_name, @branch_code=@branch_code, @bankcode=@bankcode, @account_number=@account_number, @iban_number=@iban_number, @account_name=@account_name, @is_default=@is_default, @created_by=@created_by;";
            new_py_merchant_ac.add_param("com_regno", "nvarchar", 50, FormPlugin.com_regno);
            new_py_merchant_ac.add_param("com_db_name", "nvarchar", 50, conn_database);
            new_py_merchant_ac.add_param("com_server_name", "nvarchar", 50, FormPlugin.com_server);
            new_py_merchant_ac.add_param("branch_code", "nvarchar", 50, branch_code);
            new_py_merchant_ac.add_param("bankcode", "nvarchar", 50, account_bank_code);
            new_py_merchant_ac.add_param("account_number", "nvarchar", 50, account_number);
            new_py_merchant_ac.add_param("iban_number", "nvarchar", 50, iban_number);
            new_py_merchant_ac.add_param("account_name", "nvarchar", 50, account_name);
            new_py_merchant_ac.add_param("is_default", "bit", 0, is_default);
            new_py_merchant_ac.add_param("created_by", "int", 0, FormPlugin.UserID);
            string json_string_py_merchant = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_py_merchant_ac), "grl_AlreRenStaffs_SendMerchantAccountToOrion_Account_oss_save_py_merchant_code_acc", false);

            if (new_py_merchant_ac.sql_params != null)
                new_py_merchant_ac.sql_params.Clear();
            new_py_merchant_ac.query = string.Empty;
            // Success is judged only by the reply not being the literal {}, so the procedure's own
            // outcome is not inspected.
            if (json_string_py_merchant == "{}")
                return false;
            return true;
        }

        /// <summary>
        /// SendBranchToOrion Салбарын мэдээллийг орион рүү явуулах.
        /// </summary>
        /// <param name="local_merchant_id">Merchant-ийн ID.</param>
        /// <param name="conn_database">Холболтын database.</param>
        /// <param name="branch_code">Салбарын код.</param>
        /// <param name="hdd_id">Хард диск id.</param>
        /// <param name="mcc_code">MCC код авч ашиглах.</param>
        /// <param name="warehouse_id">Агуулах id.</param>
        /// <param name="is_for_online_zahialga">Онлайн захиалга эсэх.</param>
        public static bool SendBranchToOrion(int local_merchant_id, string conn_database, string branch_code, string hdd_id, string mcc_code, object warehouse_id, bool is_for_online_zahialga)
        {
            // Sends branch details to oss_save_py_merchant_code, including the MCC code and the
            // online-order flag as a bit.
            FormPlugin.exec_sql_input new_py_merchant = new FormPlugin.exec_sql_input();
            new_py_merchant.db_name = "orionInner";
            new_py_merchant.query = "exec oss_save_py_merchant_code @py_merchant_id=@py_merchant_id " +
                    ", @com_regno=@com_regno " +
                    ", @com_db_name=@com_db_name" +
                    ", @com_server_name=@com_server_name" +
                    ", @branch_code=@branch_code" +
                    ", @hdd_id=@hdd_id" +
                    ", @mcc_code=@mcc_code" +
                    ", @warehouse_id=@warehouse_id" +
                    ", @is_for_online_zahialga=@is_for_online_zahialga" +
                    ", @created_by=@created_by;";
            new_py_merchant.add_param("py_merchant_id", "int", 0, local_merchant_id);
            new_py_merchant.add_param("com_regno", "nvarchar", 50, FormPlugin.com_regno);
            new_py_merchant.add_param("com_db_name", "nvarchar", 50, conn_database);
            new_py_merchant.add_param("com_server_name", "nvarchar", 50, FormPlugin.com_server);
            new_py_merchant.add_param("branch_code", "nvarchar", 50, branch_code);
            new_py_merchant.add_param("mcc_code", "nvarchar", 50, mcc_code);
            new_py_merchant.add_param("is_for_online_zahialga", "bit", 0, is_for_online_zahialga);
            new_py_merchant.add_param("hdd_id", "nvarchar", 50, hdd_id);
            // warehouse_id is typed object and forwarded unchanged, so either an int or
            // DBNull.Value fits the declared int parameter.
            new_py_merchant.add_param("warehouse_id", "int", 0, warehouse_id);
            new_py_merchant.add_param("created_by", "int", 0, FormPlugin.UserID);

            string json_string_py_merchant_code = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_py_merchant), "grl_AlreRenStaffs_SendBranchToOrion_Merchant_Branch_" + branch_code, false);

            if (new_py_merchant.sql_params != null)
                new_py_merchant.sql_params.Clear();
            new_py_merchant.query = string.Empty;
            // Only a {} reply is a failure; any other text returns true.
            if (json_string_py_merchant_code == "{}")
                return false;
            return true;
        }

        /// <summary>
        /// DeleteBranchFromOrion Салбарыг Орион дээрээс устгах.
        /// </summary>
        /// <param name="local_merchant_id">Merchant-ийн ID.</param>
        /// <param name="branch_code">Салбарын код авч ашиглах.</param>
        /// <param name="conn_database">Холболтын database.</param>
        public static bool DeleteBranchFromOrion(int local_merchant_id, string branch_code, string conn_database)
        {
            // Calls oss_delete_py_merchant with the local merchant id, the company identity and
            // the branch code. Only a {} reply counts as failure.
            FormPlugin.exec_sql_input new_del = new FormPlugin.exec_sql_input();
            new_del.db_name = "orionInner";
            new_del.query = "exec oss_delete_py_merchant @py_merchant_id=@py_merchant_id, @com_regno=@com_regno, @com_db_name=@com_db_name, @com_server_name=@com_server_name, @branch_code=@branch_code";
            new_del.add_param("py_merchant_id", "int", 0, local_merchant_id);
            new_del.add_param("com_regno", "nvarchar", 50, FormPlugin.com_regno);
            new_del.add_param("com_db_name", "nvarchar", 50, conn_database);
            new_del.add_param("com_server_name", "nvarchar", 50, FormPlugin.com_server);
            new_del.add_param("branch_code", "nvarchar", 50, branch_code);
            string json_string_py_merchant = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_del), "grl_AlreRenStaffs_oss_delete_py_merchant_" + branch_code, false);

            if (new_del.sql_params != null)
                new_del.sql_params.Clear();
            new_del.query = string.Empty;
            if (json_string_py_merchant == "{}")
                return false;
            return true;
        }

        /// <summary>
        /// GetMerchantPayIDFromOrion Байгууллагын pay ID-г Орионоос авах.
        /// </summary>
        /// <param name="regno">Регистрийн дугаар авч ашиглах.</param>
        public static string GetMerchantPayIDFromOrion(string regno)
        {
            // Returns an empty string when nothing usable comes back. Otherwise it returns the
            // first value of the first row, with a second value appended after a comma when the
            // row has one.
            string merchant_ids_from_outsside = string.Empty;

            FormPlugin.exec_sql_input new_data = new FormPlugin.exec_sql_input();
            new_data.db_name = "orionInner";
            // Looks the merchant up only by company registration number and takes the first match.
            new_data.query = "select top 1 pay_id from py_merchants where com_regno=@com_regno;";
            new_data.add_param("com_regno", "nvarchar", 50, regno);

            string json_string = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(new_data), "grl_AlreRenStaffs_Get_Merchant_Pay_ID_" + regno + "_", false);

            if (new_data.sql_params != null)
                new_data.sql_params.Clear();
            new_data.query = string.Empty;
            if (json_string != "{}")
            {
                // Values are compared as trimmed text, and the literal text null marks a missing
                // value. Example: [["A1"]] gives "A1", [["A1","B2"]] gives "A1,B2", and [["null"]]
                // gives an empty string.
                List<List<object>> py_trans_list = JsonConvert.DeserializeObject<List<List<object>>>(json_string);
                if (py_trans_list.Count > 0 && py_trans_list[0][0].ToString().Trim() != "null")
                {
                    merchant_ids_from_outsside = py_trans_list[0][0].ToString().Trim();
                }
                if (py_trans_list.Count > 0 && py_trans_list[0].Count > 1 && py_trans_list[0][1].ToString().Trim() != "null")
                {
                    merchant_ids_from_outsside += "," + py_trans_list[0][1].ToString().Trim();
                }
            }
            return merchant_ids_from_outsside;
        }

        /// <summary>
        /// AlreRenGetCityProvince Аймаг/Хотын мэдээлэл авах function.
        /// </summary>
        /// <param name="is_silent">Алдааг харуулахгүй эсэх.</param>
        public static List<AlreRen_CityProvince> AlreRenGetCityProvince(bool is_silent = true)
        {
            HttpResponseMessage response;
            string res_cont, error = string.Empty;
            string error_first = "AlreRen банкны api-аас банк-аар илгээсэн code-уудыг харж заавал төрлөөр илгээнэ үү! - Алдаа: ";
            // Returns the parsed list on success and null on any failure. An empty JSON array
            // gives an empty list, not null.
            List<AlreRen_CityProvince> getCityProvince = null;
            if (AlreRen_Client == null)
            {
                /*AlreRen client*/
                var clientHandler1 = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false
                };
                AlreRen_Client = new HttpClient(clientHandler1);
                AlreRen_Client.Timeout = TimeSpan.FromSeconds(60);
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("gzip"));
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            for (int i1 = 0; i1 < 3; i1++)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // GET /v2/citiprovinces takes no parameters. new Uri needs an absolute
                    // address, so a relative AlreRen_Base_URL throws UriFormatException, which the
                    // catch below turns into an error message.
                    response = AlreRen_Client.GetAsync(new Uri(AlreRen_Base_URL + "/v2/citiprovinces")).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        res_cont = response.Content.ReadAsStringAsync().Result;
                        getCityProvince = JsonConvert.DeserializeObject<List<AlreRen_CityProvince>>(res_cont);
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {//Bearer token expired - ahin tokenoo arilgaj shineer avna
                            // 401 handling matches the other API calls: renew through
                            // AlreRen_Get_Token, then retry, with at most three GETs in total.
                            if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                            {
                                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                                if (i1 >= 2)
                                {
                                    error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", Дахин оролдоно уу!";
                                    break;
                                }
                                continue;
                            }
                            else
                                error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", нэвтрэх токен шинэчлэхэд алдаа гарлаа!";
                        }
                        else
                        {
                            res_cont = response.Content.ReadAsStringAsync().Result;
                            if (res_cont.Trim() == string.Empty)
                                res_cont = response.ToString();
                            res_cont = res_cont.Substring(0, res_cont.Length > 350 ? 350 : res_cont.Length);
                            error = error_first + ": " + ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                        }
                    }
                }
                catch (Exception ex)
                {
                    bool is_thallet = false;
                    if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                        if (isTimeout)
                            is_thallet = true;
                    }
                    else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                    {
                        is_thallet = true;
                    }
                    string add_err = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                        {
                            is_thallet = true;
                        }
                        else
                        {
                            add_err = ex.InnerException.Message;
                        }
                    }
                    error = error_first + ": " + (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
                }
                break;
            }
            // Errors are reported like the other API calls, but this method signals failure by
            // returning null.
            if (error != string.Empty)
            {
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connecrion
                    FormPlugin.is_internet_has_problem = true;
                    FormPlugin.SetOrShowErrMsg("Интернэт холболт суларсан учир дахин оролдоно уу!");
                }
                else
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg(error);
                }
                return null;
            }
            FormPlugin.is_internet_has_problem = false;
            return getCityProvince;
        }

        /// <summary>
        /// AlreRenGetDistrictSoum Дүүрэг/Сумын мэдээлэл авах function.
        /// </summary>
        /// <param name="city_province_code">Хот/Аймгын кодыг авч ашиглан дүүрэг/сумыг тухайн Хот/Аймагт харьяалагдах нь шалгаж шүүгээд өгнө. Хоосон байх үед бүх дүүрэг/сумыг өгнө.</param>
        /// <param name="is_silent">Алдааг харуулахгүй эсэх.</param>
        public static List<AlreRen_DistrictSoum> AlreRenGetDistrictSoum(string city_province_code, bool is_silent = true)
        {
            HttpResponseMessage response;
            string res_cont, error = string.Empty, error_first = "AlreRen банкны api-аас банк-аар илгээсэн code-уудыг харж заавал төрлөөр илгээнэ үү! - Алдаа: ";
            // Holds the district/soum list. It stays null unless a success-status body parses.
            List<AlreRen_DistrictSoum> getCityProvince = null;
            if (AlreRen_Client == null)
            {
                /*AlreRen client*/
                var clientHandler1 = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate,
                    AllowAutoRedirect = false,
                    UseCookies = false
                };
                AlreRen_Client = new HttpClient(clientHandler1);
                AlreRen_Client.Timeout = TimeSpan.FromSeconds(60);
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("gzip"));
                AlreRen_Client.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("deflate"));
            }
            if (AlreRen_Client.DefaultRequestHeaders.Authorization == null && AlreRen_Token.access_token != string.Empty)
            {
                AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
            }
            for (int i1 = 0; i1 < 3; i1++)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // city_province_code is appended to the query string without encoding, so it
                    // must be URL-safe. An empty code sends the parameter with no value.
                    response = AlreRen_Client.GetAsync(new Uri(AlreRen_Base_URL + "/v2/districtsoums?city_province_code=" + city_province_code)).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        res_cont = response.Content.ReadAsStringAsync().Result;
                        getCityProvince = JsonConvert.DeserializeObject<List<AlreRen_DistrictSoum>>(res_cont);
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {//Bearer token expired - ahin tokenoo arilgaj shineer avna
                            if (AlreRen_Get_Token(AlreRen_Token.terminal_id, is_silent))
                            {
                                AlreRen_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AlreRen_Token.access_token);
                                if (i1 >= 2)
                                {
                                    error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", Дахин оролдоно уу!";
                                    break;
                                }
                                continue;
                            }
                            else
                                error = error_first + " - Алдаа:Status Code:" + ((int)response.StatusCode).ToString() + ", нэвтрэх токен шинэчлэхэд алдаа гарлаа!";
                        }
                        else
                        {
                            res_cont = response.Content.ReadAsStringAsync().Result;
                            if (res_cont.Trim() == string.Empty)
                                res_cont = response.ToString();
                            res_cont = res_cont.Substring(0, res_cont.Length > 350 ? 350 : res_cont.Length);
                            error = error_first + ": " + ((int)response.StatusCode).ToString() + " - Алдаа: " + res_cont;
                        }
                    }
                }
                catch (Exception ex)
                {
                    bool is_thallet = false;
                    if (ex is TaskCanceledException && !(ex as TaskCanceledException).CancellationToken.IsCancellationRequested)
                    {
                        bool isTimeout = (ex as TaskCanceledException).CancellationToken.IsCancellationRequested == false;
                        if (isTimeout)
                            is_thallet = true;
                    }
                    else if (ex.InnerException != null && ex.InnerException is TimeoutException)
                    {
                        is_thallet = true;
                    }
                    string add_err = string.Empty;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message.Contains("remote certificate is invalid"))
                        {
                            is_thallet = true;
                        }
                        else
                        {
                            add_err = ex.InnerException.Message;
                        }
                    }
                    error = error_first + ": " + (is_thallet ? "[интернет холболт тата могой хошуу гарчихаа арилна]" : string.Empty) + " - Алдаа: " + ex.Message + (add_err != string.Empty ? "Нэмэлт алдаа:" + add_err : string.Empty);
                }
                break;
            }
            // Reporting is the same as in AlreRenGetCityProvince, and the result is null on any
            // error.
            if (error != string.Empty)
            {
                if (FormPlugin.CheckForInternetConnection() == false)
                {//no internet connection
                    FormPlugin.is_internet_has_problem = true;
                    FormPlugin.SetOrShowErrMsg("Интернэт холболт суларсан учир дахин оролдоно уу!");
                }
                else
                {
                    if(is_silent==false)
                        FormPlugin.SetOrShowErrMsg(error);
                }
                return null;
            }
            FormPlugin.is_internet_has_problem = false;
            return getCityProvince;
        }
        #endregion
        #region "Private Functions"
        /// <summary>
        /// Get_AlreRenOrSocialpayConfig AlreRen api-н хаяг, нэвтрэх мэдээллийг авах.
        /// </summary>
        private static bool Get_AlreRenOrSocialpayConfig()
        {
            // Reads the API configuration for this company through the general/exec_sql web route.
            // alreren_is_for_online_zahialga picks the joined table: zz_alreren normally,
            // py_webonline_little_configs for online orders.
            FormPlugin.exec_sql_input check_q_s = new FormPlugin.exec_sql_input();
            check_q_s.db_name = "orionInner";
            if (alreren_is_for_online_zahialga == false)
                check_q_s.query = "select top 1 b.api_username_value,b.api_password_value from zz_merchants as a left outer join zz_alreren as b on a.id=b.zz_merchant_id where a.com_regno=@com_regno and a.com_server_name=@com_server_name and a.com_db_name=@com_db_name;";
            else
                check_q_s.query = "select top 1 b.api_username_value,b.api_password_value from zz_merchants as a left outer join py_webonline_little_configs as b on a.id=b.zz_merchant_id where a.com_regno=@com_regno and a.com_server_name=@com_server_name and a.com_db_name=@com_db_name;";
            check_q_s.add_param("com_regno", "nvarchar", 50, FormPlugin.com_regno);
            check_q_s.add_param("com_server_name", "nvarchar", 50, FormPlugin.com_server);
            // The database name is read from connInner, so connInner must be assigned before the
            // first token request; a null connInner throws here.
            check_q_s.add_param("com_db_name", "nvarchar", 50, connInner.Database);
            string json_string_checkqpay = FormPlugin.GetResultFromWebapi("general/exec_sql", JsonConvert.SerializeObject(check_q_s), "grl_AlreRenStaffs_Get_AlreRenOrSocialpayConfig", true);
            bool is_succeeded = false;
            if (check_q_s.sql_params != null)
                check_q_s.sql_params.Clear();
            check_q_s.query = string.Empty;
            // An empty reply, {}, or zero rows leaves every stored value unchanged and returns
            // false.
            if (json_string_checkqpay != "{}" && json_string_checkqpay != string.Empty)
            {
                List<List<object>> py_merchant_list = JsonConvert.DeserializeObject<List<List<object>>>(json_string_checkqpay);
                if (py_merchant_list.Count > 0)
                {
                    is_succeeded = true;
                    // Values are taken by position from the first row: base URL, then username,
                    // then the encrypted password that DecryptApiPassword turns back into text.
                    // Writing qp_base_url directly changes AlreRen_Base_URL for every later call.
                    qp_base_url = py_merchant_list[0][0].ToString();
                    alreren_api_username = py_merchant_list[0][1].ToString();
                    alreren_api_password = DecryptApiPassword(py_merchant_list[0][2].ToString());
                }
            }
            return is_succeeded;
        }
        /// <summary>
        /// Хадгалагдсан нууц үгийг тайлах.
        /// </summary>
        /// <param name="encrypted_value">Base64 хэлбэрийн шифрлэгдсэн утга.</param>
        private static string DecryptApiPassword(string encrypted_value)
        {
            // The stored value must be valid Base64, otherwise Convert.FromBase64String throws.
            // Neither Get_AlreRenOrSocialpayConfig nor the config step of AlreRen_Get_Token
            // catches it, so the exception reaches their caller.
            byte[] encrypted_bytes = Convert.FromBase64String(encrypted_value);
            // The key text is derived from a built-in constant by DecodeKeyText, so the same key
            // is produced on every run.
            string key_text = DecodeKeyText("KEY_PLACEHOLDER");
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // MD5 over the UTF-32 bytes of the key text yields 16 bytes. TripleDES accepts that
            // length as a two-part key, used as K1, K2, K1.
            byte[] key_hash = md5.ComputeHash(Encoding.UTF32.GetBytes(key_text));
            md5.Clear();
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = key_hash;
            // ECB with ISO10126 padding must match how the value was encrypted. ISO10126 padding
            // ends in a length byte, which the decryptor uses to strip the padding.
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.ISO10126;
            ICryptoTransform decryptor = tdes.CreateDecryptor();
            byte[] result_bytes = decryptor.TransformFinalBlock(encrypted_bytes, 0, encrypted_bytes.Length);
            tdes.Clear();
            // The plaintext bytes are read as UTF-32, so the password must have been encrypted
            // from UTF-32 bytes to come back as the same characters.
            return Encoding.UTF32.GetString(result_bytes);
        }
        /// <summary>
        /// Түлхүүрийн текстийг тэмдэгт бүрээр шилжүүлж гаргах.
        /// </summary>
        /// <param name="text">Текст авч ашиглах.</param>
        private static string DecodeKeyText(string text)
        {
            // Shifts each character up by twice its one-based position. Example: for "AB", 'A'
            // (65) + 2 gives 'C' and 'B' (66) + 4 gives 'F', so the result is "CF".
            string res = string.Empty;
            for (int i1 = 0; i1 < text.Length; i1++)
                res += char.ConvertFromUtf32(text[i1] + (i1 + 1) * 2);
            return res;
        }
        #endregion
    }
}
