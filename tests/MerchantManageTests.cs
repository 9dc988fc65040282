/*
 * Drives the merchant screen CalleLioMerchantManage by reflection on the shared UI thread. The
 * tests save new merchants, which registers them at AlreRen and inserts them into SQL. They also
 * edit a saved merchant, send it to Orion, and open account and branch dialogs from it. Results
 * are read back from the fixture's recorded merchants and sent messages, and from the SQL log
 * after an offset taken before each step. Merchant 5 serves as the already saved record.
 */
using System;
using System.Linq;
using AlroVik;
using PluginInterface;
using Xunit;
using static Services;

[Collection("services")]
public class MerchantManageTests
{
    readonly Services services;
    public MerchantManageTests(Services services) { this.services = services; }

    /// <summary>A new merchant of the type, filled in and saved as the user does.</summary>
    static CalleLioMerchantManage SaveNew(string type, string register_no)
    {
        CalleLioMerchantManage screen = null;
        Services.UI.Invoke(new Action(() =>
        {
            screen = new CalleLioMerchantManage { Conn = AlreRenStaffs.connInner };
            screen.Show();
            Set(screen, "le_type", "EditValue", type);
            Set(screen, "te_code", "Text", "MC000001");
            Set(screen, "te_register_no", "Text", register_no);
            Set(screen, "te_name", "Text", "Дэлгүүр");
            Set(screen, "te_phone", "Text", "99112233");
            Set(screen, "le_city", "EditValue", "11");
            Set(screen, "le_district_code", "EditValue", "1101");
            Set(screen, "me_address", "Text", "1-р хороо");
            Set(screen, "te_email", "Text", "shop@example.mn");
            Click(screen, "saveBtn_Click");
        }));
        // The screen is returned still open, and callers close it on the UI thread.
        return screen;
    }

    [Fact]
    public void NewPersonAndCompanyMerchantsAreRegisteredAtAlreRenAndSavedAndABadRegisterNumberIsRefused()
    {
        // A company register number with letters (УБ12345678) is accepted, while an individual's
        // must be all digits. The screen's type individual is registered at AlreRen as person.
        foreach (var (type, register_no, at) in new[] { ("company", "УБ12345678", "company"), ("individual", "1234567", "person") })
        {
            long from = new System.IO.FileInfo("/tmp/alrovik-test-sql.log").Length;
            var screen = SaveNew(type, register_no);
            // The newest entry in the fixture's merchant list is taken as this save's
            // registration.
            var registered = services.Web.Merchants.Last();
            Assert.Equal(register_no, (string)registered["register_number"]);
            Assert.Equal(at, (string)registered["type"]);
            // The id returned by the registration is shown in the screen's te_merchant_id box.
            Assert.Equal((string)registered["id"], ((System.Windows.Forms.Control)Field(screen, "te_merchant_id")).Text);
            // The vendor id from the registration is stored by the screen's insert into
            // t_e_sales_merchants.
            Assert.Contains("@vendor_id = '" + (string)registered["vendor_id"] + "'", After(SqlSince(from), "INSERT INTO t_e_sales_merchants"));
            Services.UI.Invoke(new Action(screen.Close));
        }

        FormPlugin.Messages.Clear();
        // The screen returned by SaveNew is closed in the same Invoke, after its save has been
        // refused.
        Services.UI.Invoke(new Action(SaveNew("individual", "12A4567").Close));
        Assert.Contains(FormPlugin.Messages, m => m.Contains("Регистер дундаа үсэггүй бүтэн тоо байх ёстой"));
    }

    [Fact]
    public void ASavedMerchantIsEditedAndSentWithItsBranchesToOrionAndAnEmptyNameIsRefused()
    {
        CalleLioMerchantManage screen = null;
        FormPlugin.Messages.Clear();
        Services.UI.Invoke(new Action(() =>
        {
            // i_ID 5 opens the stored merchant, so the emptied name is the only thing that stops
            // the save.
            screen = new CalleLioMerchantManage { Conn = AlreRenStaffs.connInner, i_ID = 5 };
            screen.Show();
            Set(screen, "te_name", "Text", string.Empty);
            Click(screen, "saveBtn_Click");
        }));
        Assert.Equal("Нэрийг бөглөнө үү. \n", FormPlugin.Messages.Single()); // the saved city and district are kept

        // The number of messages sent so far marks where this test's Orion messages start.
        int sent = services.Web.Sent.Count;
        Services.UI.Invoke(new Action(() =>
        {
            Set(screen, "te_name", "Text", "Хүнсний дэлгүүр");
            Click(screen, "saveBtn_Click");
        }));
        Assert.Equal(System.Windows.Forms.DialogResult.OK, screen.DialogResult);
        // SqlSince(0) reads the whole log, and After takes the last update, which is this save's.
        Assert.Contains("@company_name = 'Хүнсний дэлгүүр'", After(SqlSince(0), "UPDATE t_e_sales_merchants"));

        Services.UI.Invoke(new Action(() =>
        {
            // Message boxes raised by the send are answered OK, and the timer is disposed before
            // the screen closes.
            var timer = Answering(System.Windows.Forms.DialogResult.OK);
            Click(screen, "btn_send_to_orion_merchant_Click");
            timer.Dispose();
            screen.Close();
        }));
        var orion = services.Web.Sent.Skip(sent).ToList();
        // The first message carries the merchant, with terminal_id MC000005 and the new name. The
        // next one carries its branch B0005.
        Assert.Equal("MC000005", (string)orion[0]["params"]["terminal_id"]);
        Assert.Equal("Хүнсний дэлгүүр", (string)orion[0]["params"]["merchant_name"]);
        Assert.Equal("B0005", (string)orion[1]["params"]["branch_code"]);
    }

    [Fact]
    public void FromASavedMerchantAnAccountIsAddedAndABranchIsAddedEditedAndDeleted()
    {
        long from = new System.IO.FileInfo("/tmp/alrovik-test-sql.log").Length;
        int sent = services.Web.Sent.Count;
        Services.UI.Invoke(new Action(() =>
        {
            var screen = new CalleLioMerchantManage { Conn = AlreRenStaffs.connInner, i_ID = 5 };
            screen.Show();
            // One timer serves both dialogs the clicks open. An account dialog is filled and
            // saved, and a branch dialog gets W01 and is saved. Any other form is left alone.
            var timer = Answering(System.Windows.Forms.DialogResult.Yes, f =>
            {
                // Hidden forms and forms that already have a result are skipped, so each dialog is
                // handled once.
                if (!f.Visible || f.DialogResult != System.Windows.Forms.DialogResult.None) return;
                if (f is CalleLioAccountManage)
                {
                    Set(f, "te_bank", "Text", "050000");
                    Set(f, "te_number", "Text", "5000654321");
                    Set(f, "te_name", "Text", "Хүнс ХХК");
                    Click(f, "btnSave_Click");
                }
                else if (f is CalleLioBranchManage)
                {
                    Set(f, "lue_Merchant", "EditValue", "W01");
                    Click(f, "bt_Save_Click");
                }
                else return;
                if (f.DialogResult == System.Windows.Forms.DialogResult.None) f.DialogResult = System.Windows.Forms.DialogResult.Cancel; // refused: once only
            });
            Click(screen, "addAttendeeBtn_Click");
            Click(screen, "addBranchBtn_Click");
            Click(screen, "editBranchBtn_Click");
            Click(screen, "delBranchBtn_Click");
            timer.Dispose();
            screen.Close();
        }));
        var sql = SqlSince(from);
        Assert.Contains("@account_number = '5000654321'", After(sql, "INSERT INTO [t_mcc_attendee]"));
        Assert.Contains("@merchant_id = 5", After(sql, "INSERT INTO CalleLioBranchSetting"));
        Assert.Contains("@branch_code = 'B0005'", After(sql, "UPDATE CalleLioBranchSetting"));
        Assert.Contains("@code = 'B0005'", After(sql, "DELETE FROM t_e_sales_merchant_branches"));
        var orion = services.Web.Sent.Skip(sent).Select(o => (string)o["params"]["branch_code"]).ToList();
        // Seven branch messages go to Orion: three for B001, then four for B0005.
        Assert.Equal(new[] { "B001", "B001", "B001", "B0005", "B0005", "B0005", "B0005" }, orion);
    }
}
