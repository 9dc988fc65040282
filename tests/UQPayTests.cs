/*
 * Hosts the UQPay control on a form on the shared UI thread, with in-memory merchant and account
 * tables, and follows its invoice flow. The QR appears and the payment stays open until the
 * invoice is paid at the fixture. A start after a stop still shows a QR, and a zero amount ends
 * with the control's own message. The control's finished event sets a ManualResetEvent, which the
 * tests wait on with time limits.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using AlroVik;
using PluginInterface;
using Xunit;

[Collection("services")]
public class UQPayTests
{
    /// <summary>Puts UQPay on a form as the host does (merchant, account, amount, user) and starts it.</summary>
    static (UQPay pay, Form form) Show(decimal amount, ManualResetEvent finished, Action<bool, string> onFinished)
    {
        UQPay pay = null; Form form = null;
        Services.UI.Invoke(new Action(() =>
        {
            pay = new UQPay { Conn = AlreRenStaffs.connInner, UserID = 1, guid = Guid.NewGuid().ToString(), alreren_amount = amount };
            // The tables take the control's own table names. The rows give merchant M0001 at
            // branch B0001 and one default account.
            DataTable merchant = pay.ds.Tables.Add(pay.tMerchant);
            foreach (var c in new[] { "merchant_id", "local_merchant_id", "branch_code", "name" }) merchant.Columns.Add(c);
            merchant.Rows.Add("M0001", 1, "B0001", "Test merchant");
            DataTable accounts = pay.ds.Tables.Add(pay.tMerchantAccounts);
            foreach (var c in new[] { "account_bank_code", "account_number", "iban_number", "account_name" }) accounts.Columns.Add(c);
            accounts.Columns.Add("is_default", typeof(bool));
            accounts.Rows.Add("050000", "5000123456", "", "Test merchant", true);
            form = new Form { ClientSize = pay.Size };
            form.Controls.Add(pay);
            // The handler passes the paid flag and message to the test, then sets finished.
            pay.onFinished += (is_paid, msg, result) => { onFinished(is_paid, msg); finished.Set(); };
            form.Show();
            pay.Start();
        }));
        return (pay, form);
    }

    [Fact]
    public void AnInvoiceShowsItsQrStaysUnpaidWhileNewAndFinishesPaid()
    {
        var finished = new ManualResetEvent(false);
        bool paid = false;
        var (pay, form) = Show(2500m, finished, (is_paid, msg) => paid = is_paid);
        var panelQR = pay.Controls.Find("panelQR", true)[0];
        // Waits up to about ten seconds (100 tries of 100 ms) for the QR image, stopping early if
        // the control has already finished.
        for (int i = 0; i < 100 && panelQR.BackgroundImage == null && !finished.WaitOne(0); i++) Thread.Sleep(100);
        Assert.NotNull(panelQR.BackgroundImage);
        // No finish within two seconds shows that the unpaid invoice is still open.
        Assert.False(finished.WaitOne(2000));

        Services.Pay(pay.alreren_invoice_id);
        Assert.True(finished.WaitOne(15000));
        Assert.True(paid);
        Services.UI.Invoke(new Action(form.Close));
    }

    [Fact]
    public void AStartAfterAStopThatCutCreationShortShowsItsQr()
    {
        var (pay, form) = Show(1200m, new ManualResetEvent(false), (is_paid, msg) => { });
        // Stop is called right after Start, while the invoice is still being created.
        Services.UI.Invoke(new Action(() => pay.Stop("stopped")));
        Thread.Sleep(3000); // the cut creation ends
        Services.UI.Invoke(new Action(() => pay.Start()));
        var panelQR = pay.Controls.Find("panelQR", true)[0];
        for (int i = 0; i < 100 && panelQR.BackgroundImage == null; i++) Thread.Sleep(100);
        Assert.NotNull(panelQR.BackgroundImage);
        Services.UI.Invoke(new Action(() => { pay.Stop("done"); form.Close(); }));
    }

    [Fact]
    public void AZeroAmountEndsWithTheControlsOwnMessage()
    {
        var finished = new ManualResetEvent(false);
        string message = null;
        var (pay, form) = Show(0m, finished, (is_paid, msg) => message = msg);
        Assert.True(finished.WaitOne(15000));
        Assert.Equal("QR үүсгэж чадсангүй", message);
        Assert.Contains(FormPlugin.Messages, m => m.Contains("INVALID_AMOUNT"));
        Services.UI.Invoke(new Action(form.Close));
    }
}
