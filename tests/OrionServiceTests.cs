/*
 * Calls the Orion functions of AlreRenStaffs against the fixture's web server. The tests fetch
 * bank account info for a held and an unheld account, send a branch, and look up merchants' pay
 * ids by register number.
 */
using System.Linq;
using AlroVik;
using Xunit;

[Collection("services")]
public class OrionServiceTests
{
    readonly Services services;
    public OrionServiceTests(Services services) { this.services = services; }

    [Fact]
    public void BankAccountInfoAndABranchSentAreAnsweredFromWhatTheServiceHolds()
    {
        var known = AlreRenStaffs.GetDansInfoFromOrionWebapi("050000", "5000123456");
        Assert.True(known.is_succeeded);
        Assert.Equal("MN000050005000123456", known.iban);
        var unknown = AlreRenStaffs.GetDansInfoFromOrionWebapi("050000", "1");
        Assert.False(unknown.is_succeeded);
        // An account the server does not hold comes back unsuccessful, with the 404 status at the
        // start of its message.
        Assert.StartsWith("404: ", unknown.message);

        Assert.True(AlreRenStaffs.SendBranchToOrion(7, "DC", "B0001", "HDD-0001", "5411", null, false));
        var sent = services.Web.Sent.Last();
        Assert.Equal("B0001", (string)sent["params"]["branch_code"]);
        Assert.Equal(7, (int)sent["params"]["local_merchant_id"]);
    }

    [Fact]
    public void AHeldMerchantsPayIdComesWithItsCardNumberAndAnUnknownOneIsEmpty()
    {
        string pay_id = AlreRenStaffs.GetMerchantPayIDFromOrion("1234567");
        // A pay id starts with the merchant id and ends with its card number. An unknown register
        // number gives an empty string.
        Assert.StartsWith("M0001; ", pay_id);
        Assert.EndsWith(": 9496000011112222", pay_id);
        Assert.Equal("", AlreRenStaffs.GetMerchantPayIDFromOrion("7654321"));
    }
}
