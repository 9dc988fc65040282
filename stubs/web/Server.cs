/*
 * Replacement for the AlreRen QR payment service (/alreren) and the Orion web API (/orion), which
 * can't be had here. It keeps in memory what it is sent (tokens, merchants, invoices, branch and
 * merchant records) and answers from it; users, cities, districts and bank accounts come from
 * data.json. POST /alreren/pay {"invoice_id"} pays an invoice, as a customer scanning its QR would, and
 * Orion then holds that invoice's callback.
 * Usage: mono Web.exe [port] [data.json]
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZXing;

namespace Web
{
    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly JObject data;
        readonly int port;
        readonly HashSet<string> alreren_tokens = new HashSet<string>(), orion_tokens = new HashSet<string>();
        readonly Dictionary<string, JObject> invoices = new Dictionary<string, JObject>();
        readonly Dictionary<string, JObject> requests = new Dictionary<string, JObject>(); // organisation -> its stored request form
        readonly Dictionary<string, string> received = new Dictionary<string, string>(); // invoice id -> callback that Orion got
        public readonly List<JObject> Merchants = new List<JObject>(), Sent = new List<JObject>();

        public Server(int port, string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            this.port = port;
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public static int Main(string[] args)
        {
            var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 18080,
                args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            server.Start();
            Console.WriteLine("listening");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }

        public void Start()
        {
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => listener.Stop();

        void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            int status = 200;
            object answer;
            try
            {
                lock (this) answer = Route(req.Url.AbsolutePath.TrimEnd('/'), req.QueryString, req.Headers["Authorization"] ?? "",
                    body.Trim().StartsWith("{") ? JObject.Parse(body) : new JObject(), out status);
            }
            catch (Exception ex) { status = 400; answer = Error("BAD_REQUEST", ex.Message); }
            Console.WriteLine(req.HttpMethod + " " + req.Url.PathAndQuery + " " + body + " -> " + status);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static JObject Error(string error, string message) => new JObject { ["error"] = error, ["message"] = message };

        static string Basic(string auth)
        {
            try { return auth.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))) : ""; }
            catch { return ""; }
        }

        /// <summary>AlreRen's users, cities, districts, bank accounts, payment types and the host's supplier profile, as data.json holds them.</summary>
        public JObject Data => data;

        static string NewId() => Guid.NewGuid().ToString("N");

        /// <summary>The organisation that a request form belongs to: its code, database and host.</summary>
        static string Org(JToken o) => o?["XCODE"] + "|" + o?["DBNAME"] + "|" + o?["HOST_NAME"];

        object Route(string path, System.Collections.Specialized.NameValueCollection query, string auth, JObject body, out int status)
        {
            status = 200;
            string bearer = auth.StartsWith("Bearer ") ? auth.Substring(7) : "";
            switch (path)
            {
                case "/alreren/getToken":
                    string[] user = Basic(auth).Split(new[] { ':' }, 2);
                    if (user.Length < 2 || (string)data["alreren_users"][user[0]] != user[1]) { status = 401; return Error("UNAUTHORIZED", "Wrong username or password"); }
                    string token = NewId();
                    alreren_tokens.Add(token);
                    return new JObject { ["token_type"] = "bearer", ["access_token"] = token, ["expires_in"] = "86400", ["refresh_token"] = NewId(), ["refresh_expires_in"] = "86400", ["scope"] = "NODE" };
                case "/alreren/pay":
                    if (!invoices.TryGetValue((string)body["invoice_id"] ?? "", out JObject paid)) { status = 404; return Error("NOT_FOUND", "No such invoice"); }
                    paid["invoice_status"] = "PAID";
                    paid["invoice_status_date"] = DateTime.Now;
                    paid["payments"] = new JArray(new JObject { ["id"] = NewId(), ["amount"] = paid["amount"], ["currency"] = paid["currency"], ["payment_status"] = "PAID", ["payment_status_date"] = DateTime.Now, ["transactions"] = new JArray() });
                    received[(string)paid["id"]] = (string)paid["callback_url"]; // AlreRen calls the invoice's callback on Orion
                    return paid;
                case "/orion/Baiguullaga/GetBaigulagaByID": // a public list: the request screen asks with no token
                    return new JObject { ["Response"] = new JObject { ["Data"] = data["payment_types"][query["id"] ?? ""] ?? new JArray() } };
                case "/orion/token":
                    if ((string)data["orion_users"][(string)body["username"] ?? ""] != (string)body["password"]) { status = 401; return Error("UNAUTHORIZED", "Wrong username or password"); }
                    string orion_token = NewId();
                    orion_tokens.Add(orion_token);
                    return new JObject { ["access_token"] = orion_token };
            }
            if (path.StartsWith("/alreren/") && !alreren_tokens.Contains(bearer)) { status = 401; return Error("UNAUTHORIZED", "Token is missing or wrong"); }
            if (path.StartsWith("/orion/") && !orion_tokens.Contains(bearer)) { status = 401; return "Unauthorized"; }
            switch (path)
            {
                case "/alreren/person":
                case "/alreren/company":
                    if (string.IsNullOrWhiteSpace((string)body["register_number"])) { status = 400; return Error("INVALID_REGISTER_NUMBER", "register_number is required"); }
                    var merchant = (JObject)body.DeepClone();
                    merchant["id"] = NewId();
                    merchant["vendor_id"] = NewId();
                    Merchants.Add(merchant);
                    return merchant;
                case "/alreren/createInvoice":
                    if (!(body["amount"]?.Type is JTokenType.Integer || body["amount"]?.Type is JTokenType.Float) || (decimal)body["amount"] <= 0) { status = 400; return Error("INVALID_AMOUNT", "amount must be above zero"); }
                    var invoice = (JObject)body.DeepClone();
                    invoice["id"] = NewId();
                    invoice["qr_code"] = "alreren:" + invoice["id"] + ":" + invoice["amount"];
                    using (var image = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = { Width = 300, Height = 300 } }.Write((string)invoice["qr_code"]))
                    using (var png = new MemoryStream())
                    {
                        image.Save(png, ImageFormat.Png);
                        invoice["qr_image"] = "data:image/png;base64," + Convert.ToBase64String(png.ToArray());
                    }
                    invoice["invoice_status"] = "NEW";
                    invoice["invoice_status_date"] = DateTime.Now;
                    invoice["payments"] = new JArray();
                    invoices[(string)invoice["id"]] = invoice;
                    Console.WriteLine("invoice made: " + invoice["id"] + " (" + invoice["amount"] + ")");
                    return invoice;
                case "/alreren/checkInvoiceStatus":
                    if (!invoices.TryGetValue((string)body["invoice_id"] ?? "", out JObject found)) { status = 404; return Error("NOT_FOUND", "No such invoice"); }
                    return new JObject { ["id"] = found["id"], ["invoice_status"] = found["invoice_status"], ["invoice_status_date"] = found["invoice_status_date"], ["payments"] = found["payments"] };
                case "/alreren/cityProvinceList":
                    return data["cities"];
                case "/alreren/districtSoumList":
                    return data["districts"][query["cityProvinceCode"] ?? ""] ?? new JArray();
                case "/orion/API/Banking/DansInfo":
                    var account = data["accounts"].FirstOrDefault(a => (string)a["bank"] == query["supplierBankCode"] && (string)a["number"] == query["qrPayerAccountNumber"]);
                    if (account == null) { status = 404; return new JObject { ["code"] = "404", ["message"] = "No such account" }; }
                    return new JObject { ["iban"] = account["iban"], ["name"] = account["name"], ["code"] = "0", ["message"] = "OK" };
                case "/orion/general/send_form":
                    requests.TryGetValue(Org(body), out JObject stored);
                    return new JObject
                    {
                        ["SELECT_SEND_REQUEST_FORM"] = stored == null ? new JArray() : new JArray(stored),
                        ["ProvinceCity"] = new JArray(data["cities"].Select(c => new JObject { ["ARG01"] = c["code"], ["ARG02"] = c["name"] })),
                    };
                case "/orion/webapi":
                    // The host's web-API calls: each is kept. The supplier profile and a merchant's pay id
                    // answer from data.json, a check that Orion got an invoice's payment callback with that
                    // invoice's row; every other call with no rows.
                    Sent.Add(body);
                    JToken sent = body["params"];
                    string org = Org(sent), command = (string)body["command"];
                    if (command == "FORM_SEND_INSERT_EMD_SYSTEM")
                    {
                        var form = (JObject)sent.DeepClone();
                        // Each box comes back under the name that the screen loads it from.
                        form["ARG02"] = sent["XNAME"];
                        form["description"] = sent["textbox2"];
                        form["state_register"] = sent["mobile_phone"];
                        form["mobile_phone2"] = sent["email"];
                        form["mobile_phone"] = sent["mobile_phone1"];
                        form["mobile_phone1"] = sent["mobile_phone2"];
                        form["changed_org_servcie"] = requests.ContainsKey(org);
                        form["file_content"] = "";
                        requests[org] = form;
                    }
                    if (command == "FORM_DELETE_EMD_SYSTEM") requests.Remove(org);
                    var rows = new JArray();
                    if (command == "Api_supplier-ын TBE дугаар авч SQL-д өгөх хэсэг   ")
                    {
                        var profile = (JObject)data["supplier_profile"].DeepClone();
                        profile["services_url"] = "http://localhost:" + port + "/alreren";
                        rows.Add(profile);
                    }
                    if (command == "Api_AlreRen merchant-р-н merchant-н AlreRen id-г татна   " && data["merchant_pay_ids"][(string)sent["com_regno"] ?? ""] is JObject pay_id)
                        rows.Add(pay_id);
                    string invoice_id = (string)sent?["invoice_id"] ?? "";
                    if (command == "api_alreren_checkIsTheTimestampReceived" && received.ContainsKey(invoice_id))
                        rows.Add(new JObject { ["invoice_id"] = invoice_id, ["callback_url"] = received[invoice_id] });
                    return new JObject { ["rows"] = rows };
            }
            status = 404;
            return Error("NOT_FOUND", path);
        }
    }
}
