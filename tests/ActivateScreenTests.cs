/*
 * Three attempts are made on one activate screen. A wrong admin password is refused with a single
 * message and nothing is sent to Orion. The right password and a warehouse, with Orion pointed at
 * an unreachable port, give no OK result and a failure message. The same click with the address
 * restored gives OK, a local branch insert and three web-API calls for branch B002.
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
public class ActivateScreenTests
{
    /// <summary>
    /// The shared fixture of the "services" collection, whose web server records every web-API body
    /// in Sent.
    /// </summary>
    readonly Services services;
    public ActivateScreenTests(Services services) { this.services = services; }

    [Fact]
    public void AWrongPasswordOrNoWarehouseIsRefusedAFailedOrionSendIsNoSuccessAndTheRightOneActivatesTheBranchLocallyThenAtOrion()
    {
        long from = new FileInfo("/tmp/alrovik-test-sql.log").Length;
        // The number of bodies sent before the test, so that later checks look only at new ones.
        int sent = services.Web.Sent.Count;
        FormPlugin.Messages.Clear();
        CalleLioActivateForSuulgats screen = null;
        Services.UI.Invoke(new Action(() =>
        {
            screen = new CalleLioActivateForSuulgats { Conn = AlreRenStaffs.connInner };
            screen.Show();
            Set(screen, "luAdmin", "EditValue", 1);
            Set(screen, "txtPass", "Text", "0000");
            Click(screen, "btnYes_Click");
        }));
        Assert.Equal("Агуулахааadmin-дпасс таарахгүй байна!", FormPlugin.Messages.Single());
        // An unchanged count shows that the refused attempt reached Orion with nothing.
        Assert.Equal(sent, services.Web.Sent.Count);

        string orionUrl = FormPlugin.orion_webapi_url;
        FormPlugin.orion_webapi_url = "http://localhost:1/orion"; // Orion can't be reached
        // The address is restored in finally, so a throwing click can't leave later steps and
        // tests pointed at the unreachable port.
        try
        {
            Services.UI.Invoke(new Action(() =>
            {
                Set(screen, "luDesignedWarehouse", "EditValue", 1);
                Set(screen, "txtPass", "Text", "1234");
                Click(screen, "btnYes_Click");
            }));
        }
        finally { FormPlugin.orion_webapi_url = orionUrl; }
        Assert.NotEqual(DialogResult.OK, screen.DialogResult);
        Assert.Contains("Идэвхижүүлж чадсангүй!", FormPlugin.Messages);

        // The warehouse and password set in the second attempt are still on the screen, so only
        // the click is repeated.
        Services.UI.Invoke(new Action(() => Click(screen, "btnYes_Click")));
        Assert.Equal(DialogResult.OK, screen.DialogResult);
        Assert.Contains("@local_merchant_id = 1", After(SqlSince(from), "api_alreren_branch_insert_on_local"));
        var orion = services.Web.Sent.Skip(sent).ToList();
        // The failed attempt never reached the server, so all three recorded calls come from this
        // last click.
        Assert.Equal(3, orion.Count);
        Assert.All(orion, o => Assert.Equal("B002", (string)o["params"]["branch_code"]));
        Services.UI.Invoke(new Action(screen.Close));
    }
}
