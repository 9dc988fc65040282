/*
 * Drives the branch screen CalleLioBranchManage and its account dialog on the shared UI thread,
 * calling their click handlers by reflection. In the first test, a timer answers message boxes and
 * saves account dialogs as they open. That test then reads the SQL log from the offset recorded
 * before it ran, and the Orion messages sent since, to see what the screen wrote and sent.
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
public class BranchManageTests
{
    readonly Services services;
    public BranchManageTests(Services services) { this.services = services; }

    /// <summary>Runs <paramref name="action"/> on the UI thread while a timer answers message boxes Yes and saves each account dialog with the second account.</summary>
    static void WithDialogs(Action action)
    {
        Services.UI.Invoke(new Action(() =>
        {
            var timer = Answering(DialogResult.Yes, f =>
            {
                // Only visible dialogs that still have no result are handled, so each dialog is
                // acted on once rather than on every tick.
                if (f is CalleLioBranchManageAcc acc && acc.Visible && acc.DialogResult == DialogResult.None)
                {
                    // A dialog opened for an existing account (i_ID other than -1) keeps its
                    // account; only a new one gets account 12.
                    if (acc.i_ID == -1) Set(acc, "lueAccount", "EditValue", 12);
                    Click(acc, "btnSave_Click");
                    if (acc.DialogResult == DialogResult.None) acc.DialogResult = DialogResult.Cancel; // refused: once only
                }
            });
            try { action(); } finally { timer.Dispose(); }
        }));
    }

    [Fact]
    public void ABranchGetsItsDefaultAccountsAnAddedEditedAndDeletedAccountAndIsSavedAndSentToOrion()
    {
        // The log's current length is the offset SqlSince reads from, so only this test's
        // statements are checked.
        long from = new FileInfo("/tmp/alrovik-test-sql.log").Length;
        int sent = services.Web.Sent.Count;
        CalleLioBranchManage screen = null;
        WithDialogs(() =>
        {
            screen = new CalleLioBranchManage { Conn = AlreRenStaffs.connInner, systemdate = DateTime.Today, merchant_id = 5 };
            screen.Show();
            Click(screen, "bt_AddCurrAcc_Click");
            Click(screen, "bt_Edit_Click");
            Click(screen, "bt_Add_Click");
            Click(screen, "bt_Del_Click");
            Set(screen, "lue_Merchant", "EditValue", "W01");
            Click(screen, "bt_Save_Click");
        });
        var sql = SqlSince(from);
        Assert.Contains("EXEC dbo.SP_AddBranchAcc", sql);
        Assert.Contains("@Account_Id = 12", sql);
        // After returns the text that follows the last occurrence of this insert, which is its
        // parameter list.
        var added = After(sql, "Insert into t_branch_acc values(@PAYQR_Branch_code,@Account_Id,"); // its Active is the dialog's unchecked box
        Assert.StartsWith("@Active,", added);
        Assert.Contains("@Active = 0", added);
        // Both the update and the delete act on row 21.
        Assert.Contains("UPDATE t_branch_acc SET Active=@active WHERE ID =21", sql);
        Assert.Contains("DELETE FROM CalleLioBranchAccSetting WHERE setting_id=21", sql);
        Assert.Contains("INSERT INTO CalleLioBranchSetting", sql);
        Assert.Equal(DialogResult.OK, screen.DialogResult);
        var orion = services.Web.Sent.Skip(sent).ToList();
        // Three branch messages go to Orion, each for branch B001.
        Assert.Equal(3, orion.Count);
        Assert.All(orion, o => Assert.Equal("B001", (string)o["params"]["branch_code"]));
        Services.UI.Invoke(new Action(screen.Close));
    }

    [Fact]
    public void AnAccountDialogWithNoAccountIsRefused()
    {
        FormPlugin.Messages.Clear();
        Services.UI.Invoke(new Action(() =>
        {
            var acc = new CalleLioBranchManageAcc { Conn = AlreRenStaffs.connInner, systemdate = DateTime.Today };
            acc.Show();
            Click(acc, "btnSave_Click");
            acc.Close();
        }));
        // Single also requires that this is the only message shown.
        Assert.Equal("Bank Account Cannot be Empty.", FormPlugin.Messages.Single());
    }
}
