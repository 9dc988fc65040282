/*
 * Stand-in for the host program's plug-in interface (namespace PluginInterface). The host can't be
 * had here; this does the host's part that the screens call: the connection, the user and company,
 * SQL through DBRes on the connection string of the settings, the Orion web API at its setting's
 * URL (the host's web-API calls, webapi_*, go there too), messages (written to the console, and shown unless Quiet) and the loading runner, which runs
 * the process and then its follow-up on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace PluginInterface
{
    public delegate void TOnWriteLog(string msg, int level, Color color, bool a, bool b, bool c, object d, string e, object f);

    public class FLoadingForm : Form
    {
        public delegate void TheProcess();
        public delegate void TheActionIfSucceed();
        public delegate void TheActionIfError();
    }

    public static class _static
    {
        public static ImageStore rm = new ImageStore();
        /// <summary>True when the mouse event hit a row of the view's grid.</summary>
        public static bool _MouseCheck(MouseEventArgs e, GridView view) =>
            view.GridControl != null && view.GridControl.HitTest(e.X, e.Y).RowIndex >= 0;
    }

    /// <summary>The host's images; art that this stand-in lacks is a blank image.</summary>
    public class ImageStore { public object GetObject(string name) => new Bitmap(16, 16); }

    public class FormPlugin : Form
    {
        public class Common_Output { public bool is_succeeded; public string msg = string.Empty; }
        public class sql_param { public string name; public string type; public int size; public object value; }

        public class exec_sql_input
        {
            public string db_name;
            public string query;
            public List<sql_param> sql_params;
            public void add_param(string name, string type, int size, object value)
            {
                if (sql_params == null) sql_params = new List<sql_param>();
                sql_params.Add(new sql_param { name = name, type = type, size = size, value = value });
            }
        }

        public class Settings
        {
            public bool is_OF_DB;
            public int active_warehouse_id;
            public int suulgats_id;
            public string nd_username = string.Empty;
            public string nd_password = string.Empty;
        }

        public static string ConnectionString = string.Empty;
        public static bool Quiet;
        public static readonly List<string> Messages = new List<string>();
        public static Settings DefaultSettings = new Settings();
        public static int UserID;
        public static string UserLoginName = string.Empty;
        public static string com_regno = string.Empty;
        public static string com_server = string.Empty;
        public static string com_hdd_id = string.Empty;
        public static string orion_token = string.Empty;
        public static string orion_webapi_url = string.Empty;
        public static string orion_username = string.Empty;
        public static string orion_password = string.Empty;
        public static bool is_internet_has_problem;
        public static readonly List<object> NULL = new List<object> { null, DBNull.Value, string.Empty };
        public static readonly DBResource DBRes = new DBResource();
        static readonly HttpClient web = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public SqlConnection Conn;
        public bool isEditable = true;
        public bool isLoading;
        public bool IsDBChanged;
        public new DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        protected override void OnLoad(EventArgs e) { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; base.OnLoad(e); }
        readonly List<sql_param> webapi_params = new List<sql_param>();

        public static void SetOrShowErrMsg(string msg)
        {
            Messages.Add(msg);
            Console.Error.WriteLine("[host] " + msg);
            if (!Quiet) MessageBox.Show(msg.Replace("/br/", Environment.NewLine)); // the screens join their checks with /br/
        }

        public static void SetProcessMsg(string msg) => Console.Error.WriteLine("[host] " + msg);

        /// <summary>Runs the process; on success runs the follow-up, on an exception shows it and runs onError.</summary>
        public static void ShowLoading(FLoadingForm.TheProcess process, FLoadingForm.TheActionIfSucceed ifSucceed = null, string msg = null)
            => ShowLoading(process, ifSucceed, (FLoadingForm.TheActionIfError)null);

        public static void ShowLoading(FLoadingForm.TheProcess process, FLoadingForm.TheActionIfSucceed ifSucceed, FLoadingForm.TheActionIfError onError)
        {
            try { process(); }
            catch (Exception ex)
            {
                SetOrShowErrMsg(ex.Message);
                onError?.Invoke();
                return;
            }
            ifSucceed?.Invoke();
        }

        public static void ShowLoading(Action process) => ShowLoading(new FLoadingForm.TheProcess(process));

        public static SqlTransaction StartTransactionWithConnCheck(SqlConnection conn, bool open, bool check)
        {
            if (conn.State != ConnectionState.Open) conn.Open();
            return conn.BeginTransaction();
        }

        /// <summary>True when the Orion web API's host answers.</summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                var uri = new Uri(orion_webapi_url);
                using (var tcp = new System.Net.Sockets.TcpClient())
                    is_internet_has_problem = !tcp.ConnectAsync(uri.Host, uri.Port).Wait(3000);
            }
            catch { is_internet_has_problem = true; }
            return !is_internet_has_problem;
        }

        public static string getHashSha256(string text)
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        public static bool IsTokenValid(string token) => !string.IsNullOrEmpty(token);

        /// <summary>Logs in to the Orion web API with the host's user and keeps its token.</summary>
        public static Common_Output GetOrionSuulgatsToken()
        {
            var ret = new Common_Output();
            try
            {
                string body = Newtonsoft.Json.JsonConvert.SerializeObject(new { username = orion_username, password = orion_password });
                var response = web.PostAsync(orion_webapi_url + "/token", new StringContent(body, Encoding.UTF8, "application/json")).Result;
                string text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) { ret.msg = text; return ret; }
                orion_token = (string)Newtonsoft.Json.Linq.JObject.Parse(text)["access_token"];
                ret.is_succeeded = true;
            }
            catch (Exception ex) { ret.msg = ex.Message; }
            return ret;
        }

        /// <summary>Posts the JSON to the Orion web API's route and gives back its answer ("{}" when it fails).</summary>
        public static string GetResultFromWebapi(string route, string json, string logName, bool silent)
        {
            try
            {
                if (string.IsNullOrEmpty(orion_token)) GetOrionSuulgatsToken();
                var request = new HttpRequestMessage(HttpMethod.Post, orion_webapi_url + "/" + route) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", orion_token);
                var response = web.SendAsync(request).Result;
                string text = response.Content.ReadAsStringAsync().Result;
                if (response.IsSuccessStatusCode) return text;
                if (!silent) SetOrShowErrMsg(logName + ": " + text);
            }
            catch (Exception ex) { if (!silent) SetOrShowErrMsg(logName + ": " + ex.Message); }
            return "{}";
        }

        public bool CheckRegno(string regno) =>
            Regex.IsMatch(regno ?? string.Empty, @"^(\d{7}|[А-ЯЁӨҮ]{2}\d{8})$");

        /// <summary>The host turns text typed in the old ASCII font into Unicode; this stand-in keeps Unicode text as it is.</summary>
        public string ConvertAsciiToUnicode(string text) => text;

        /// <summary>Focuses the grid row whose column holds the value.</summary>
        public void SetFocusNewRow_OnGrid(GridView view, DataTable table, object value, string column, bool asText = false)
        {
            for (int i = 0; i < view.RowCount; i++)
                if (Equals(view.GetRowCellValue(i, column)?.ToString(), value?.ToString())) { view.FocusedRowHandle = i; return; }
        }

        public sql_param webapi_add_sql_param(string name, string type, int size, object value = null)
        {
            var p = new sql_param { name = name, type = type, size = size, value = value };
            webapi_params.Add(p);
            return p;
        }

        /// <summary>The host's web API: sends the call (its name, database, table, description and the parameters added
        /// before) to the Orion web API, and fills the table with the rows that it answers.</summary>
        public Common_Output webapi_dbres_fill_full(DataSet ds, string command, bool isText, string db, string table, string description)
        {
            var ret = string.IsNullOrEmpty(orion_token) ? GetOrionSuulgatsToken() : new Common_Output { is_succeeded = true };
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(new { command, db, table, description, @params = webapi_params.ToDictionary(p => p.name, p => p.value) });
            webapi_params.Clear();
            if (!ret.is_succeeded) return ret;
            string answer = GetResultFromWebapi("webapi", json, description, false);
            var rows = Newtonsoft.Json.Linq.JObject.Parse(answer)["rows"];
            if (rows == null) return new Common_Output { msg = description + ": " + answer };
            if (ds.Tables.Contains(table)) ds.Tables.Remove(table);
            var answered = rows.ToObject<DataTable>();
            answered.TableName = table;
            ds.Tables.Add(answered);
            return ret;
        }

        /// <summary>The host's web API call that only sends: its rows, if any, are dropped.</summary>
        public Common_Output webapi_dbres_fill_full(string command, string db, string description) =>
            webapi_dbres_fill_full(new DataSet(), command, false, db, "res", description);
    }

    /// <summary>SQL on the host's connection string: parameters are added, then Fill runs the command with them.</summary>
    public class DBResource
    {
        readonly List<SqlParameter> pending = new List<SqlParameter>();

        public SqlParameter AddParam(SqlParameter p) { pending.Add(p); return p; }

        public bool Fill(DataSet ds, string sql, string table) => Fill(ds, sql, table, CommandType.Text, true, null, null);

        public bool Fill(DataSet ds, string sql, string table, CommandType type, bool showError, SqlConnection conn, SqlTransaction tran)
        {
            var ps = pending.ToArray();
            pending.Clear();
            SqlConnection own = null;
            try
            {
                if (conn == null) { own = new SqlConnection(FormPlugin.ConnectionString); own.Open(); conn = own; }
                using (var cmd = new SqlCommand(sql, conn, tran) { CommandType = type })
                {
                    foreach (var p in ps)
                    {
                        if (!p.ParameterName.StartsWith("@")) p.ParameterName = "@" + p.ParameterName;
                        cmd.Parameters.Add(p);
                    }
                    if (ds.Tables.Contains(table)) ds.Tables[table].Clear();
                    new SqlDataAdapter(cmd).Fill(ds, table);
                    cmd.Parameters.Clear();
                }
                return true;
            }
            catch (Exception ex)
            {
                if (showError) FormPlugin.SetOrShowErrMsg(ex.Message);
                else Console.Error.WriteLine("[host] " + ex.Message);
                return false;
            }
            finally { own?.Dispose(); }
        }
    }
}
