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


    [Fact]
    public void ANewPersonMerchantIsRegisteredAtAlreRenAndSavedAndABadRegisterNumberIsRefused()
    {
        Services.Login("merchant01", "alreren-pass");
        CalleLioMerchantManage screen = null;
        Services.UI.Invoke(new Action(() =>
        {
            screen = new CalleLioMerchantManage { Conn = AlreRenStaffs.connInner };
            screen.Show();
            Set(screen, "te_code", "Text", "MC000001");
            Set(screen, "te_register_no", "Text", "1234567");
            Set(screen, "te_name", "Text", "Дэлгүүр");
            Set(screen, "te_phone", "Text", "99112233");
            Set(screen, "le_city", "EditValue", "11");
            Set(screen, "le_district_code", "EditValue", "1101");
            Set(screen, "me_address", "Text", "1-р хороо");
            Set(screen, "te_email", "Text", "shop@example.mn");
            Click(screen, "saveBtn_Click");
        }));
        var registered = services.Web.Merchants.Last();
        Assert.Equal("1234567", (string)registered["register_number"]);
        Assert.Equal("person", (string)registered["type"]);
        Assert.Equal((string)registered["id"], ((System.Windows.Forms.Control)Field(screen, "te_merchant_id")).Text);

        FormPlugin.Messages.Clear();
        Services.UI.Invoke(new Action(() =>
        {
            Set(screen, "te_register_no", "Text", "12A4567");
            Click(screen, "saveBtn_Click");
            screen.Close();
        }));
        Assert.Contains(FormPlugin.Messages, m => m.Contains("Регистер дундаа үсэггүй бүтэн тоо байх ёстой"));
    }

    [Fact]
    public void ASavedMerchantIsEditedAndSentWithItsBranchesToOrionAndAnEmptyNameIsRefused()
    {
        Services.Login("merchant01", "alreren-pass");
        CalleLioMerchantManage screen = null;
        FormPlugin.Messages.Clear();
        Services.UI.Invoke(new Action(() =>
        {
            screen = new CalleLioMerchantManage { Conn = AlreRenStaffs.connInner, i_ID = 5 };
            screen.Show();
            Set(screen, "te_name", "Text", string.Empty);
            Click(screen, "saveBtn_Click");
        }));
        Assert.Equal("Нэрийг бөглөнө үү. \n", FormPlugin.Messages.Single()); // the saved city and district are kept

        int sent = services.Web.Sent.Count;
        Services.UI.Invoke(new Action(() =>
        {
            Set(screen, "te_name", "Text", "Хүнсний дэлгүүр");
            Click(screen, "saveBtn_Click");
        }));
        Assert.Equal(System.Windows.Forms.DialogResult.OK, screen.DialogResult);
        Assert.Contains("@company_name = 'Хүнсний дэлгүүр'", System.IO.File.ReadAllText("/tmp/alrovik-test-sql.log").Split(new[] { "UPDATE t_e_sales_merchants" }, StringSplitOptions.None).Last());

        Services.UI.Invoke(new Action(() =>
        {
            var timer = Answering(System.Windows.Forms.DialogResult.OK);
            Click(screen, "btn_send_to_orion_merchant_Click");
            timer.Dispose();
            screen.Close();
        }));
        var orion = services.Web.Sent.Skip(sent).ToList();
        Assert.Equal("MC000005", (string)orion[0]["params"]["terminal_id"]);
        Assert.Equal("Хүнсний дэлгүүр", (string)orion[0]["params"]["merchant_name"]);
        Assert.Equal("B0005", (string)orion[1]["params"]["branch_code"]);
    }
}
