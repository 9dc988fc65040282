/*
 * Opens the accounts screen on the UI thread and presses insert while a timer answers the account
 * dialog with a bank, number and name and saves it. The test then reads the SQL log from where it
 * stood at the start and checks for one account insert carrying that number and name, a list read
 * after it, and no messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlroVik;
using PluginInterface;
using Xunit;
using static Services;

[Collection("services")]
public class AccountsScreenTests
{
    [Fact]
    public void AnAccountIsAddedThroughTheAccountDialogAndTheListIsReadAgain()
    {
        // The log's length before the test, so that SqlSince returns only the statements this test
        // causes.
        long from = new FileInfo("/tmp/alrovik-test-sql.log").Length;
        // Cleared first, so the Empty check at the end sees only messages raised by this test.
        FormPlugin.Messages.Clear();
        CalleLioAccounts screen = null;
        Services.UI.Invoke(new Action(() =>
        {
            screen = new CalleLioAccounts { Conn = AlreRenStaffs.connInner };
            screen.Show();
            var timer = Answering(DialogResult.Yes, f =>
            {
                // Only a visible account dialog that has no result yet is filled, so the answer is
                // given once the dialog is up and not again after it closes.
                if (!(f is CalleLioAccountManage) || !f.Visible || f.DialogResult != DialogResult.None) return;
                Set(f, "te_bank", "Text", "050000");
                Set(f, "te_number", "Text", "5000777777");
                Set(f, "te_name", "Text", "Төв данс");
                Click(f, "btnSave_Click");
                if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel; // refused: once only
            });
            Click(screen, "sb_ins_Click");
            // The timer is disposed only once the insert handler has returned.
            timer.Dispose();
        }));
        var sql = SqlSince(from);
        var added = sql.Split(new[] { "INSERT INTO [t_mcc_attendee]" }, StringSplitOptions.None);
        // Splitting on the insert text gives two parts only when it occurs exactly once: one
        // insert yields the text before it and the text after it.
        Assert.Equal(2, added.Length);
        Assert.Contains("@account_number = '5000777777'", added[1]);
        Assert.Contains("@account_name = 'Төв данс'", added[1]);
        Assert.Contains("BATCH", added[1].Split('\n').Last(l => l.Length > 0)); // the list is read again (its SQL is a hidden string)
        Assert.Empty(FormPlugin.Messages);
        Services.UI.Invoke(new Action(screen.Close));
    }
}
