/*
 * Drives the request screen CalleLioHolbuulahHuselt through one request's life. A save is refused
 * for a missing field, then a full save is sent to Orion. The request is reopened, shows and
 * resends its stored values, and is finally deleted. Open sets the host's register number and
 * server before showing the screen, and each opening keeps its own message-box timer until that
 * screen closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlroVik;
using PluginInterface;
using Xunit;
using static Services;

[Collection("services")]
public class RequestScreenTests
{
    readonly Services services;
    public RequestScreenTests(Services services) { this.services = services; }


    /// <summary>Opens the screen as the host does, answering each of its message boxes with <paramref name="answer"/>.</summary>
    static CalleLioHolbuulahHuselt Open(DialogResult answer)
    {
        CalleLioHolbuulahHuselt screen = null;
        FormPlugin.com_regno = "1234567";
        FormPlugin.com_server = "localhost";
        Services.UI.Invoke(new Action(() =>
        {
            var timer = Answering(answer);
            screen = new CalleLioHolbuulahHuselt { Conn = AlreRenStaffs.connInner };
            // Disposing the timer when the screen closes means each Open leaves no timer running.
            screen.FormClosed += (s, e) => timer.Dispose();
            screen.Show();
        }));
        return screen;
    }

    [Fact]
    public void ARequestWithAnEmptyFieldIsRefusedAFullOneIsSentToOrionAndThenDeleted()
    {
        var screen = Open(DialogResult.OK);
        FormPlugin.Messages.Clear();
        // The first save, made before any field is filled, reports the missing e-mail.
        Services.UI.Invoke(new Action(() => Click(screen, "btnSave_Click")));
        Assert.Contains(FormPlugin.Messages, m => m.Contains("E-mail хаяг бичээгүй байна!"));

        Services.UI.Invoke(new Action(() =>
        {
            // Before anything is filled in, txt2 already shows the organisation name Тест ХХК.
            Assert.Equal("Тест ХХК", ((Control)Field(screen, "txt2")).Text);
            foreach (var payer in new[] { "luePendingStatus", "luPaymentOrg", "LUPayment" }) // payer types only, no provinces
                Assert.Equal(new[] { "Хувь хүн", "Байгууллага" }, ((System.Data.DataTable)((DevExpress.XtraEditors.LookUpEdit)Field(screen, payer)).Properties.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["ARG02"]));
            Set(screen, "txt4", "Text", "org@mail.mn");
            Set(screen, "sleEdt_Cure", "EditValue", "11");
            Set(screen, "luePendingStatus", "EditValue", "1");
            Set(screen, "txtStateRegister", "Text", "99112233");
            Set(screen, "txtEMail", "Text", "pay@mail.mn");
            Set(screen, "luPaymentOrg", "EditValue", "2");
            Set(screen, "txtMobilePhone", "Text", "88001122");
            Set(screen, "txtMobilePhone2", "Text", "Дорж");
        }));
        // The payment type is set in its own Invoke after the other fields, right before the save.
        Services.UI.Invoke(new Action(() => { Set(screen, "sleEdt_PaymentType", "EditValue", "2"); Click(screen, "btnSave_Click"); }));
        Assert.Equal(DialogResult.OK, screen.DialogResult);
        var sent = services.Web.Sent.Last();
        // The save reaches Orion as the insert command.
        Assert.Equal("FORM_SEND_INSERT_EMD_SYSTEM", (string)sent["command"]);
        Services.UI.Invoke(new Action(() => screen.Close()));

        // The stored request reopens with its payment type and each box's value in its own box, and saves again as it was.
        screen = Open(DialogResult.OK);
        Services.UI.Invoke(new Action(() =>
        {
            Assert.Equal("2", ((DevExpress.XtraEditors.LookUpEdit)Field(screen, "sleEdt_PaymentType")).EditValue);
            Assert.Equal(new[] { "99112233", "pay@mail.mn", "88001122", "Дорж" },
                new[] { "txtStateRegister", "txtEMail", "txtMobilePhone", "txtMobilePhone2" }.Select(box => ((Control)Field(screen, box)).Text));
            Click(screen, "btnSave_Click");
        }));
        Assert.Equal(DialogResult.OK, screen.DialogResult);
        var again = services.Web.Sent.Last();
        Assert.Equal("FORM_SEND_INSERT_EMD_SYSTEM", (string)again["command"]);
        // The resent values match the first send, field by field.
        foreach (var name in new[] { "payment_type_id", "mobile_phone", "email", "mobile_phone1", "mobile_phone2", "paymentee_person_type_id" })
            Assert.Equal((string)sent["params"][name], (string)again["params"][name]);
        Services.UI.Invoke(new Action(() => screen.Close()));

        // Opened a third time with message boxes answered Yes, the screen carries its edit title.
        // Its delete button then sends the delete command.
        screen = Open(DialogResult.Yes);
        Assert.Equal("Холбогдох байгууллагын мэдээлэл засварлах", screen.Text);
        Services.UI.Invoke(new Action(() => { Click(screen, "btnOrganizationDel_Click"); screen.Close(); }));
        Assert.Equal("FORM_DELETE_EMD_SYSTEM", (string)services.Web.Sent.Last()["command"]);
    }
}
