/*
 * Checks the AlreRen data classes against JSON through Newtonsoft.Json. An invoice serializes to
 * the service's field names, and a status reply deserializes into nested payments and
 * transactions. A token's IsActive result depends on its start time and lifetime compared with the
 * clock.
 */
using AlroVik;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

public class AlreRenObjectsTests
{
    [Fact]
    public void InvoiceGoesOutWithTheServiceFieldNamesAndItsStatusComesBack()
    {
        var invoice = new AlreRen_Invoice_Class { merchant_id = "M1", branch_code = "B1", amount = 1500m, currency = "MNT" };
        invoice.bank_accounts = new System.Collections.Generic.List<AlreRen_BankAccount_Class>
            { new AlreRen_BankAccount_Class { account_bank_code = "050000", account_number = "5000", is_default = true } };
        var sent = JObject.Parse(JsonConvert.SerializeObject(invoice));
        Assert.Equal("M1", (string)sent["merchant_id"]);
        Assert.Equal(1500m, (decimal)sent["amount"]);
        Assert.Equal("050000", (string)sent["bank_accounts"][0]["account_bank_code"]);
        // The account's is_default property reaches the JSON under the key default, and the test
        // only checks that this key is present.
        Assert.NotNull(sent["bank_accounts"][0]["default"]);

        var status = JsonConvert.DeserializeObject<AlreRen_Invoice_Status>(
            "{\"id\":\"INV1\",\"invoice_status\":\"PAID\",\"payments\":[{\"id\":\"P1\",\"amount\":\"1500.00\",\"transactions\":[{\"status\":\"SUCCESS\"}]}]}");
        Assert.Equal("INV1", status.id);
        Assert.Equal("PAID", status.invoice_status);
        // Comparing through ToString holds whatever type amount has, as long as the trailing zeros
        // of 1500.00 survive.
        Assert.Equal("1500.00", status.payments[0].amount.ToString());
        Assert.Equal("SUCCESS", status.payments[0].transactions[0].status);
    }

    [Fact]
    public void ATokenIsActiveForItsOwnLifetimeOnly()
    {
        // A token started 100 seconds ago with a 300-second lifetime is still active. Moved back
        // to 600 seconds ago, it has expired.
        var token = new AlreRen_Token_Class { expires_in = "300", date_started = System.DateTime.Now.AddSeconds(-100) };
        Assert.True(token.IsActive());
        token.date_started = System.DateTime.Now.AddSeconds(-600);
        Assert.False(token.IsActive());
    }
}
