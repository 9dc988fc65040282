using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AlroVik;
using PluginInterface;

/// <summary>Starts the SQL stand-in and the AlreRen/Orion replacement on test ports and points the host's settings at them.</summary>
public class Services : IDisposable
{
    public static readonly string Root = FindRoot();
    public const string AlreRen = "http://localhost:18181/alreren";
    readonly Process sql;
    public readonly Web.Server Web;
    /// <summary>The one UI thread with its message loop, as in the host (Mono posts every BackgroundWorker completion to the first).</summary>
    public static System.Windows.Forms.Control UI;

    public Services()
    {
        var ready = new System.Threading.ManualResetEvent(false);
        var ui = new System.Threading.Thread(() =>
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            UI = new System.Windows.Forms.Control();
            UI.CreateControl();
            ready.Set();
            System.Windows.Forms.Application.Run();
        }) { IsBackground = true };
        ui.SetApartmentState(System.Threading.ApartmentState.STA);
        ui.Start();
        ready.WaitOne();
        sql = Process.Start(new ProcessStartInfo("python3", "stubs/sql/tds.py 14331 /tmp/alrovik-test-sql.log stubs/sql/rows.json")
            { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
        sql.BeginOutputReadLine();
        Web = new Web.Server(18181, Path.Combine(Root, "stubs/web/data.json"));
        Web.Start();
        FormPlugin.Quiet = true;
        FormPlugin.ConnectionString = "Data Source=localhost,14331;Initial Catalog=AlroVik;User ID=sa;Password=stand-in;Connect Timeout=5";
        FormPlugin.orion_webapi_url = "http://localhost:18181/orion";
        FormPlugin.orion_username = FormPlugin.orion_password = "orion";
        AlreRenStaffs.AlreRen_Base_URL = AlreRen;
        AlreRenStaffs.onWriteLog += (msg, level, color, a, b, c, d, e, f) => { };
        for (int i = 0; AlreRenStaffs.connInner == null; i++)
        {
            try { var conn = new SqlConnection(FormPlugin.ConnectionString); conn.Open(); AlreRenStaffs.connInner = conn; }
            catch when (i < 50) { System.Threading.Thread.Sleep(200); }
        }
    }

    /// <summary>A screen's designer field, set or clicked as the user does.</summary>
    public static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    public static void Set(object o, string name, string property, object value) { var f = Field(o, name); f.GetType().GetProperty(property).SetValue(f, value); }
    public static void Click(object o, string handler) => o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

    /// <summary>A UI-thread timer that answers each open message box with <paramref name="answer"/> and hands every other open form to <paramref name="other"/>; dispose it to stop.</summary>
    public static Timer Answering(DialogResult answer, Action<Form> other = null)
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = answer;
                else other?.Invoke(f);
        };
        timer.Start();
        return timer;
    }

    /// <summary>The SQL stand-in's record from byte offset <paramref name="from"/> on.</summary>
    public static string SqlSince(long from) { var all = File.ReadAllBytes("/tmp/alrovik-test-sql.log"); return Encoding.UTF8.GetString(all, (int)from, all.Length - (int)from); }

    /// <summary>What the record holds after the last <paramref name="statement"/>: that statement's parameters and what came after it.</summary>
    public static string After(string record, string statement) => record.Split(new[] { statement }, StringSplitOptions.None).Last();

    /// <summary>Pays the invoice at the replacement, as a customer scanning its QR would.</summary>
    public static void Pay(string invoice_id) =>
        new HttpClient().PostAsync(AlreRen + "/pay", new StringContent("{\"invoice_id\":\"" + invoice_id + "\"}", Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();

    static string FindRoot()
    {
        var dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs/web/data.json"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        return dir;
    }

    public void Dispose()
    {
        Web.Stop();
        try { sql.Kill(); } catch { }
    }
}

[Xunit.CollectionDefinition("services")]
public class ServicesCollection : Xunit.ICollectionFixture<Services> { }
