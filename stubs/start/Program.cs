/*
 * Stand-in for the host program's start. It reads settings.ini, does the host's part (the
 * connection, the user and company, the AlreRen and Orion addresses and the log) and shows the
 * screen named first on the command line. UQPay, a control, is put on a form with the merchant
 * of the settings and started for the amount given second (or the settings' Amount); a screen
 * opens the saved record whose id is given second.
 * --close closes the screen once it is shown, so that a run checks that it opens.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlroVik;

namespace PluginInterface
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var set = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.ini"))
                .Where(l => l.Contains('=') && !l.TrimStart().StartsWith("#"))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
            string name = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "CalleLioMerchantManage";
            string second = args.Where(a => !a.StartsWith("--")).Skip(1).FirstOrDefault(); // UQPay's amount, a screen's saved record
            bool close = args.Contains("--close");

            FormPlugin.ConnectionString = set["ConnectionString"];
            FormPlugin.orion_webapi_url = set["OrionUrl"];
            FormPlugin.orion_username = set["OrionUsername"];
            FormPlugin.orion_password = set["OrionPassword"];
            FormPlugin.UserID = int.Parse(set["UserID"]);
            FormPlugin.UserLoginName = set["UserLoginName"];
            FormPlugin.com_regno = set["CompanyRegno"];
            FormPlugin.com_server = set["CompanyServer"];
            FormPlugin.com_hdd_id = set["HddId"];
            FormPlugin.Quiet = close;
            AlreRenStaffs.AlreRen_Base_URL = set["AlreRenUrl"];
            AlreRenStaffs.onWriteLog += (msg, level, color, a, b, c, d, e, f) => Console.Error.WriteLine("log: " + msg);

            var conn = new SqlConnection(FormPlugin.ConnectionString);
            try { conn.Open(); }
            catch (Exception ex) { Console.Error.WriteLine("SQL: " + ex.Message); }
            AlreRenStaffs.connInner = conn;

            Form form;
            if (name == "UQPay")
            {
                var pay = new UQPay { Conn = conn, UserID = FormPlugin.UserID, guid = Guid.NewGuid().ToString(), Dock = DockStyle.Fill };
                pay.alreren_amount = decimal.Parse(second ?? set["Amount"]);
                DataTable merchant = pay.ds.Tables.Add(pay.tMerchant);
                foreach (var c in new[] { "merchant_id", "local_merchant_id", "branch_code", "name" }) merchant.Columns.Add(c);
                merchant.Rows.Add(set["MerchantId"], set["LocalMerchantId"], set["BranchCode"], set["MerchantName"]);
                DataTable accounts = pay.ds.Tables.Add(pay.tMerchantAccounts);
                foreach (var c in new[] { "account_bank_code", "account_number", "iban_number", "account_name" }) accounts.Columns.Add(c);
                accounts.Columns.Add("is_default", typeof(bool));
                accounts.Rows.Add(set["AccountBankCode"], set["AccountNumber"], set["AccountIban"], set["AccountName"], true);
                form = new Form { Text = "UQPay", ClientSize = pay.Size };
                form.Controls.Add(pay);
                pay.onFinished += (is_paid, msg, result) =>
                {
                    Console.WriteLine("UQPay: " + (is_paid ? "paid" : "not paid") + " " + msg);
                    form.DialogResult = result;
                };
                form.Shown += (s, e) => pay.Start();
            }
            else
            {
                Type type = typeof(AlreRenStaffs).Assembly.GetType("AlroVik." + name);
                if (type == null || !typeof(FormPlugin).IsAssignableFrom(type))
                {
                    Console.Error.WriteLine("No screen named " + name);
                    return 2;
                }
                var screen = (FormPlugin)Activator.CreateInstance(type);
                screen.Conn = conn;
                type.GetField("systemdate")?.SetValue(screen, DateTime.Today); // the host's working date, as the merchant screen hands it on
                if (second != null) type.GetField("i_ID")?.SetValue(screen, int.Parse(second)); // a saved record, as the host opens one
                form = screen;
            }
            if (close) form.Shown += (s, e) => { if (form.IsHandleCreated) form.BeginInvoke(new Action(form.Close)); };
            form.ShowDialog(); // as the screens' callers show one: a save that sets DialogResult closes it
            Console.WriteLine(name + " closed: " + form.DialogResult);
            return 0;
        }
    }
}
