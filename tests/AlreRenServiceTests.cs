/*
 * Exercises AlreRenStaffs against the AlreRen service run by the shared Services fixture. The
 * first test gets a token, creates merchants, looks up places, and takes an invoice from NEW to
 * PAID. The second test checks the messages shown for a rejected amount and for a failed login.
 * Both tests are in the services collection, so they share static state such as the token and the
 * HTTP client.
 */
using System.Linq;
using AlroVik;
using PluginInterface;
using Xunit;

[Collection("services")]
public class AlreRenServiceTests
{
    readonly Services services;
    public AlreRenServiceTests(Services services) { this.services = services; }

    [Fact]
    public void TokenThroughTheSupplierProfileMerchantsPlacesAndAnInvoiceFromNewToPaid()
    {
        AlreRenStaffs.is_for_online_zahialga = true; // and back: the login is read from the supplier profile again
        AlreRenStaffs.is_for_online_zahialga = false;
        // The base URL is pointed at an unreachable port, so the next assertions show that getting
        // a token resets it to the fixture's address.
        AlreRenStaffs.AlreRen_Base_URL = "http://localhost:1/alreren";
        Assert.True(AlreRenStaffs.AlreRen_Get_Token("T1", false));
        Assert.Equal(Services.AlreRen, AlreRenStaffs.AlreRen_Base_URL);
        Assert.NotEqual("", AlreRenStaffs.AlreRen_Token.access_token);

        Assert.True(AlreRenStaffs.AlreRenCreateMerchant(new AlreRen_Merchant_Class { type = "person", register_number = "УБ90010101", first_name = "Бат" }, out var person, false));
        Assert.True(AlreRenStaffs.AlreRenCreateMerchant(new AlreRen_Merchant_Class { type = "company", register_number = "1234567", company_name = "ХХК" }, out var company, false));
        Assert.NotEqual("", person.id);
        // The person and the company each get their own vendor id.
        Assert.NotEqual(person.vendor_id, company.vendor_id);

        Assert.Contains(AlreRenStaffs.AlreRenGetCityProvince(false), c => c.code == "11");
        // Districts are looked up by province code 11 and come back in the order 1101, 1102.
        Assert.Equal(new[] { "1101", "1102" }, AlreRenStaffs.AlreRenGetDistrictSoum("11", false).Select(d => d.code));

        Assert.True(AlreRenStaffs.AlreRenCreateInvoie(new AlreRen_Invoice_Class { merchant_id = company.id, amount = 1500m, currency = "MNT" }, out var invoice, false));
        Assert.NotNull(AlreRenStaffs.ShowQRCode(invoice.qr_code));
        Assert.True(AlreRenStaffs.AlreRenCheckInvoieStatus(invoice.id, out var status, false));
        Assert.Equal("NEW", status.invoice_status);
        // Services.Pay posts to the fixture's pay endpoint, and afterwards the same invoice
        // reports PAID.
        Services.Pay(invoice.id);
        Assert.True(AlreRenStaffs.AlreRenCheckInvoieStatus(invoice.id, out status, false));
        Assert.Equal("PAID", status.invoice_status);
        Assert.Equal("1500", status.payments[0].amount.ToString());
    }

    [Fact]
    public void AZeroAmountOrAWrongLoginComesBackAsTheCodesMessage()
    {
        Assert.True(AlreRenStaffs.AlreRen_Get_Token("T1", false));
        FormPlugin.Messages.Clear();
        Assert.False(AlreRenStaffs.AlreRenCreateInvoie(new AlreRen_Invoice_Class { merchant_id = "M1", amount = 0m }, out _, false));
        Assert.Contains(FormPlugin.Messages, m => m.StartsWith("AlreRenCreateInvoie: Систем дотоод алдаа. Статус: 400") && m.Contains("INVALID_AMOUNT"));

        // The stored password is changed and the bearer header is set to an expired value, so the
        // status call cannot log in. The finally block restores the password so later tests in the
        // collection can still log in.
        services.Web.Data["alreren_users"]["merchant01"] = "changed"; // the stored profile's password is out of date
        AlreRenStaffs.AlreRen_Client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "expired");
        FormPlugin.Messages.Clear();
        try { Assert.False(AlreRenStaffs.AlreRenCheckInvoieStatus("X", out _, false)); }
        finally { services.Web.Data["alreren_users"]["merchant01"] = "alreren-pass"; }
        // Both the service's 401 reply and the method's own error with code 010 are reported.
        Assert.Contains(FormPlugin.Messages, m => m.StartsWith("401: "));
        Assert.Contains(FormPlugin.Messages, m => m.StartsWith("AlreRenCheckInvoieStatus> Системд алдаа гарлаа. 010"));
    }
}
