/*
 * Drives one QR payment from creation to outcome inside a small panel. Start caches the merchant
 * row and runs bwWorker, which gets a fresh provider token, reserves a local ALREREN_INVOICE row,
 * fills any missing IBANs, creates the provider invoice, and records it through the web service
 * and then locally, while tmrTimer_elapsed counts toward a 30-second limit. When bwWorker
 * completes with an image, the QR is shown and tmrTimer starts polling through bwBackground, one
 * check at a time; BtnSimulate runs the same check on demand. check_status is the shared check:
 * on PAID or CLOSED it stops polling and saves the payment locally and remotely. Every ending goes
 * through Stop and then the onFinished event.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace AlroVik
{
    public partial class UQPay : UserControl
    {
        /// <summary>
        /// Start sets RUNNING and Stop sets STOPPED, so callers can read Current_Status to tell
        /// whether a payment session is in progress.
        /// </summary>
        public enum AlreRen_Status
        {
            RUNNING , STOPPED 
        }

        /// <summary>
        /// is_paid is true only when a status check saw PAID. The message is the same text given to
        /// Stop. The DialogResult is OK for a payment found by background polling, None for one
        /// found by a manual check, and Cancel for creation failures, internet problems and
        /// timeouts.
        /// </summary>
        public delegate void OnFinished(bool is_paid, string msg, DialogResult dialogResult);
        /// <summary>
        /// Raised without a null check on every ending, so a handler must be attached before Start
        /// is called.
        /// </summary>
        public event OnFinished onFinished;

        /// <summary>
        /// Must hold a MERCHANT table, of which only row 0 is used, and a MERCHANT_ACCOUNTS table
        /// with is_default, account_bank_code, account_number, iban_number and account_name
        /// columns. The accounts table is changed in place when an IBAN is looked up.
        /// </summary>
        public DataSet ds = new DataSet();
        public string tMerchant = "MERCHANT";
        public string tMerchantAccounts = "MERCHANT_ACCOUNTS";
        /// <summary>
        /// Empty means no id and is sent as DBNull both to the local row and to the web service.
        /// </summary>
        public string full_id = string.Empty;
        /// <summary>
        /// -1 means no linked order; any value above -1 is sent as the order id, otherwise DBNull
        /// is sent.
        /// </summary>
        public int order_id_on_orion = -1;
        /// <summary>
        /// Must be open before Start; every local command runs on it directly, and nothing here
        /// opens or closes it.
        /// </summary>
        public SqlConnection Conn;
        /// <summary>
        /// Captured when the control is constructed, not when Start runs, unless the caller assigns
        /// it.
        /// </summary>
        public DateTime systemdate = DateTime.Now;
        public string guid = string.Empty;
        public int UserID;
        /// <summary>
        /// Sent to the web service as it stands, so it is -1 when the caller leaves it unset.
        /// </summary>
        public int warehouse_id = -1;
        /// <summary>
        /// Local ALREREN_INVOICE row id from add_alreren_invoice. It is -1 before that call and after a
        /// failed one, and it is embedded in the invoice description and callback path.
        /// </summary>
        public int alreren_row_id = -1;
        public string alreren_invoice_id = string.Empty;
        /// <summary>
        /// Must be set before Start; it is the amount sent in the invoice request and to the web
        /// service.
        /// </summary>
        public decimal alreren_amount;
        /// <summary>
        /// Starts as the invoice description and becomes a card note once a paid status carries
        /// transaction details.
        /// </summary>
        public string alreren_note = string.Empty;
        public AlreRen_Status Current_Status = AlreRen_Status.STOPPED;
        /// <summary>
        /// Set by Stop only while bwWorker is busy. bwWorker_DoWork and check_status test it
        /// between steps, because CancelAsync alone does not stop work that never reads
        /// CancellationPending.
        /// </summary>
        private bool is_terminate;
        /// <summary>
        /// Holds the QR built on the worker thread until bwWorker_RunWorkerCompleted copies it onto
        /// panelQR. It is null afterwards, after Stop, and after any failed creation step, and the
        /// completion handler reads that null as failure.
        /// </summary>
        private Image qrCodeImage;
        /// <summary>
        /// The invoice returned at creation; its id is the key for every later status check.
        /// </summary>
        private AlreRen_Invoice_Class alreren_invoice_class;
        /// <summary>
        /// Result of the latest status query, cleared before each query in check_status.
        /// </summary>
        private AlreRen_Invoice_Status alreren_invoice_status;
        private DataRow drMerchant;
        /// <summary>
        /// Set only when a status check returns PAID and never cleared here; once true it also
        /// stops the polling timer.
        /// </summary>
        public bool is_paid;
        /// <summary>
        /// Counts tmrTimer ticks of 300 ms each; reset by Stop.
        /// </summary>
        private int upd_counter;
        /// <summary>
        /// Marks a button press that came in while a background check was running, so
        /// bwBackground_RunWorkerCompleted can replay it.
        /// </summary>
        private bool was_time_elapsed;
        /// <summary>
        /// Seconds counted by tmrTimer_elapsed at 1000 ms per tick during invoice creation.
        /// Reaching max_line_elapsed ends the session as a timeout.
        /// </summary>
        private int line_elapsed=0;
        private int max_line_elapsed = 30;

        public UQPay()
        {
            InitializeComponent();
        }

        private void UQPay_Load(object sender, EventArgs e)
        {
            // A process-wide DevExpress setting: it affects every DevExpress data controller in
            // the application, not just this panel.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
        }

        public void Start()
        {
            Start("Ажиллаж байна");
        }

        /// <summary>
        /// Shows msg, caches the first merchant row, then starts invoice creation and the
        /// one-second timeout clock. Calling it while bwWorker is still busy makes RunWorkerAsync
        /// throw InvalidOperationException.
        /// </summary>
        public void Start(string msg)
        {
            lbLoading.Visible = true;
            lbLoading.Text = msg;
            lbLoading.Select();
            // Read here on the UI thread so the worker and all later checks use the same row; an
            // empty MERCHANT table throws at this point.
            drMerchant = this.ds.Tables[tMerchant].Rows[0];
            Current_Status = AlreRen_Status.RUNNING;
            is_terminate = false;
            bwWorker.RunWorkerAsync();
            tmrTimer_elapsed.Start();
        }

       

        /// <summary>
        /// Ends the session from any state. It stops both timers and resets both counters, so a
        /// later Start counts from zero. It frees the pending and displayed QR images and flags a
        /// busy worker to abandon its remaining steps. It neither waits for the workers nor raises
        /// onFinished; callers raise onFinished right after calling Stop.
        /// </summary>
        public void Stop(string msg)
        {
            tmrTimer.Stop();
            tmrTimer_elapsed.Stop();
            Current_Status = AlreRen_Status.STOPPED;
            line_elapsed = 0;
            upd_counter = 0;
            if (qrCodeImage!=null)
            {
                try
                {
                    qrCodeImage.Dispose();
                    qrCodeImage = null;
                }
                catch
                { }
            }
            // Clearing the panel removes the QR, so it cannot be scanned after the session has
            // ended.
            if (panelQR.BackgroundImage != null)
            {
                try
                {
                    panelQR.BackgroundImage.Dispose();
                    panelQR.BackgroundImage = null;
                }
                catch
                { }
            }
            // is_terminate is set before CancelAsync, so the worker's next check between steps
            // already sees it.
            if (bwWorker.IsBusy)
            {
                is_terminate = true;
                bwWorker.CancelAsync();
            }
            lbLoading.Visible = true;
            lbLoading.Text = msg;
        }

        /// <summary>
        /// Runs the creation steps in a fixed order, and each returns early on failure, which
        /// leaves qrCodeImage null. The order matters: provider calls need a token, the description
        /// and callback need the local row id, and the invoice id must exist before it can be
        /// recorded remotely and locally.
        /// </summary>
        private void bwWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Drops any cached token, so creation always starts with a newly issued one.
            if (AlreRenStaffs.AlreRen_Token!=null)
            {
                AlreRenStaffs.AlreRen_Token.access_token = null;
                AlreRenStaffs.AlreRen_Token = null;
            }
            // The label belongs to the UI thread, so from the worker the text change is posted
            // with BeginInvoke.
            if (lbLoading.InvokeRequired)
            {
                lbLoading.BeginInvoke(new MethodInvoker(() =>
                {
                    lbLoading.Text = "AlreRen-тай холбогдож байна";
                }));
            }
            else
            {
                lbLoading.Text = "AlreRen-тай холбогдож байна";
            }
            // On failure a connection message appears only when FormPlugin has flagged an internet
            // problem; otherwise creation ends silently and the completion handler reports it.
            if (!AlreRenStaffs.AlreRen_Get_Token(drMerchant["merchant_id"].ToString(),false))
            {
                if (PluginInterface.FormPlugin.is_internet_has_problem)
                {
                    MessageBox.Show(this, "Интернет холболт тогтворгүй байна.\nAlreRen-тай холбогдож чадсангүй");
                }
                return;
            }

            if (is_terminate) return;
            // The local row is reserved before the provider is contacted, because its id ties the
            // provider invoice back to this row.
            alreren_row_id = add_alreren_invoice();
            if (alreren_row_id == -1) return;

            AlreRen_Invoice_Class invoice_AlreRen = new AlreRen_Invoice_Class();
            invoice_AlreRen.merchant_id = this.drMerchant["merchant_id"].ToString();
            invoice_AlreRen.branch_code= this.drMerchant["branch_code"].ToString();
            invoice_AlreRen.amount = alreren_amount;
            invoice_AlreRen.currency = "MNT";
            invoice_AlreRen.customer_name = this.drMerchant["name"].ToString();
            // Example: registration 1234567, suulgats_id 5 and row 42 give 'Reg No: 1234567,
            // Suulgah price ID: 5, ALREREN Record ID: 42'.
            invoice_AlreRen.description = "Reg No: " + PluginInterface.FormPlugin.com_regno + ", Suulgah price ID: " + PluginInterface.FormPlugin.DefaultSettings.suulgats_id.ToString() + ", ALREREN Record ID: " + alreren_row_id.ToString();
            invoice_AlreRen.mcc_code = AlreRenStaffs.mcc_code;
            // With suulgats_id 5 and row 42, the path ends in '/5/42', so a callback can find both
            // the price setting and the local row.
            invoice_AlreRen.callback_url = "/checkOrionInvoice/" + PluginInterface.FormPlugin.DefaultSettings.suulgats_id.ToString() + "/" + alreren_row_id.ToString() ;

            invoice_AlreRen.bank_accounts = new List<AlreRen_BankAccount_Class>();
            AlreRen_BankAccount_Class AlreRen_BankAccount_Class;
            AlreRen_BankAccountInfo AlreRen_BankAccountInfo;
            // Every merchant account is offered on the invoice, in table order.
            foreach (DataRow drAccount in this.ds.Tables[tMerchantAccounts].Rows)
            {
                AlreRen_BankAccount_Class = new AlreRen_BankAccount_Class();
                // An is_default value found in FormPlugin.NULL counts as false and is never passed
                // to Convert.ToBoolean.
                if (!(PluginInterface.FormPlugin.NULL.Contains(drAccount["is_default"])) && Convert.ToBoolean(drAccount["is_default"]))
                {
                    AlreRen_BankAccount_Class.is_default = true;
                }
                else
                {
                    AlreRen_BankAccount_Class.is_default = false;
                }
                AlreRen_BankAccount_Class.account_bank_code = drAccount["account_bank_code"].ToString();
                AlreRen_BankAccount_Class.account_number = drAccount["account_number"].ToString();
                AlreRen_BankAccount_Class.iban_number = drAccount["iban_number"].ToString();

                // An account without an IBAN is looked up through the web service. The result is
                // stored in MERCHANT_ACCOUNTS and in the in-memory row, so the next invoice needs
                // no lookup. A failed lookup or save abandons the whole invoice, not just this
                // account.
                if (AlreRen_BankAccount_Class.iban_number==string.Empty)
                {
                    lbLoading.Invoke(new MethodInvoker(delegate { lbLoading.Text = AlreRen_BankAccount_Class.account_number + " данс шалгаж байна"; }));

                    AlreRen_BankAccountInfo = AlreRenStaffs.GetDansInfoFromOrionWebapi(AlreRen_BankAccount_Class.account_bank_code, AlreRen_BankAccount_Class.account_number);
                    if (!AlreRen_BankAccountInfo.is_succeeded)
                    {
                        MessageBox.Show(this, AlreRen_BankAccountInfo.message);
                        return;
                    }

                    if (!modify_merchant(AlreRen_BankAccount_Class.account_bank_code, AlreRen_BankAccount_Class.account_number, AlreRen_BankAccountInfo.iban))
                    {
                        return;
                    }

                    drAccount["iban_number"] = AlreRen_BankAccountInfo.iban;
                    AlreRen_BankAccount_Class.iban_number = AlreRen_BankAccountInfo.iban;

                    // Half-second pause after each lookup, so every account that is missing an
                    // IBAN adds 500 ms to creation.
                    System.Threading.Thread.Sleep(500);
                }

                AlreRen_BankAccount_Class.account_name= drAccount["account_name"].ToString();

                invoice_AlreRen.bank_accounts.Add(AlreRen_BankAccount_Class);
            }

            if (is_terminate) return;

            lbLoading.Invoke(new MethodInvoker(delegate { lbLoading.Text = "Данс нэг бүрээр зээлийн хүсэлт шалгаж байна"; }));
            // On success the provider's invoice arrives in alreren_invoice_class through the out
            // parameter.
            if (!AlreRenStaffs.AlreRenCreateInvoie(invoice_AlreRen,out alreren_invoice_class, false) ) return;

            if (is_terminate) return;

            if (this.alreren_invoice_class != null)
            {
                this.alreren_invoice_id = this.alreren_invoice_class.id;
                alreren_note = alreren_invoice_class.description;
                // The image text may begin with a prefix such as 'data:image/png;base64,'. Taking
                // the piece after the last comma keeps only the base64 payload; a string with no
                // comma is used whole.
                string[] a = this.alreren_invoice_class.qr_image.Split(',');
                Image imgQR = getImage(a[a.Length - 1]);
                // Only images taller than 240 pixels are scaled, to 240 by 240, the size of
                // panelQR; shorter ones are cloned unchanged.
                if (imgQR.Height > 240)
                {
                    this.qrCodeImage = resizeImage(imgQR, 240, 240);
                }
                else
                {
                    this.qrCodeImage = (Image)imgQR.Clone();
                }
                imgQR.Dispose();
            }
            else return;

            // From here on each failed step frees the prepared image, because a null qrCodeImage
            // is the failure signal.
            if (is_terminate)
            {
                if (qrCodeImage != null)
                {
                    qrCodeImage.Dispose();
                }
                qrCodeImage = null;
                return;
            }

            // The invoice is recorded through the web service first and only then on the local
            // row. If the remote step fails, the local row keeps only what add_alreren_invoice wrote.
            if (!modi_alreren_invoice())
            {
                if (qrCodeImage != null)
                {
                    qrCodeImage.Dispose();
                }
                qrCodeImage = null;
                return;
            }

            if (is_terminate)
            {
                if (qrCodeImage != null)
                {
                    qrCodeImage.Dispose();
                }
                qrCodeImage = null;
                return;
            }

            if (!fill_alreren_payment_to_local())
            {
                if (qrCodeImage != null)
                {
                    qrCodeImage.Dispose();
                }
                qrCodeImage = null;
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It stops the creation clock first, so a slow finish cannot also
        /// raise a timeout. After Stop it stays silent, because Stop's caller has already reported
        /// the outcome.
        /// </summary>
        private void bwWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            tmrTimer_elapsed.Stop();
            lbAlreRenCheckSec.Text = "QR уншуулна.";

            if (is_terminate) return;

            if (this.qrCodeImage != null)
            {
                lbLoading.Visible = false;
                BtnSimulate.Visible = true;
                // The panel gets its own clone and the worker's copy is disposed, so Stop only has
                // the panel image to free. Polling starts only now, once the QR is visible.
                panelQR.BackgroundImage = (Image)this.qrCodeImage.Clone();
                this.qrCodeImage.Dispose();
                this.qrCodeImage = null;
                tmrTimer.Start();
            }
            else
            {
                // Every creation failure ends here with Cancel, including a failed token, IBAN
                // lookup, provider call or save.
                Stop("QR үүсгэж чадсангүй");
                onFinished(this.is_paid, "QR үүсгэж чадсангүй", DialogResult.Cancel);
            }
        }

        /// <summary>
        /// Decodes base64 text into an Image. Only the image step is guarded: an unreadable image
        /// format shows the exception message and returns null, while text that is not valid base64
        /// throws FormatException from FromBase64String to the caller.
        /// </summary>
        private Image getImage(string imageData)
        {
            byte[] bytes = Convert.FromBase64String(imageData);
            Image image = null;
            try
            {
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    image = Image.FromStream(ms);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return image;
        }

        /// <summary>
        /// Draws image scaled into a new bitmap of the given size, ignoring the original aspect
        /// ratio, and disposes the source once drawing succeeds. Height comes before width in the
        /// parameter list. If drawing throws, the blank bitmap is returned and the source is left
        /// undisposed.
        /// </summary>
        private Image resizeImage(Image image, int height, int width)
        {
            var destImage = new Bitmap(width, height);
            try
            {
                using (var graphics = Graphics.FromImage(destImage))
                {
                    graphics.DrawImage(image, 0, 0, width, height);
                }
                image.Dispose();
            }
            catch
            {

            }
            return destImage;
        }

        /// <summary>
        /// Creates the local invoice row through the scalar function dbo.fn_add_alreren_invoice and
        /// returns the id it yields. On a SqlException it shows the error and returns -1, which
        /// makes bwWorker_DoWork stop.
        /// </summary>
        private int add_alreren_invoice()
        {
            int retVal = -1;
            SqlCommand cmd = new SqlCommand("SELECT dbo.fn_add_alreren_invoice(@XUSER_ID1, @SYSTEM_DATE, @GUID, @PRICE_ID, @MERCHANT_ID, @LOCAL_MERCHANT_ID, @BRANCH_CODE, @ORDER_ID_ON_ORION)", this.Conn);
            cmd.Parameters.Add("@XUSER_ID1", SqlDbType.Int).Value = this.UserID;
            cmd.Parameters.Add("@SYSTEM_DATE", SqlDbType.DateTime).Value = this.systemdate;
            cmd.Parameters.Add("@GUID", SqlDbType.NVarChar, 50).Value = this.guid;
            cmd.Parameters.Add("@PRICE_ID", SqlDbType.Int).Value = PluginInterface.FormPlugin.DefaultSettings.suulgats_id;
            cmd.Parameters.Add("@MERCHANT_ID", SqlDbType.NVarChar, 50).Value = this.drMerchant["merchant_id"].ToString();
            cmd.Parameters.Add("@LOCAL_MERCHANT_ID", SqlDbType.Int).Value = AlreRenStaffs.local_merchant_id;
            cmd.Parameters.Add("@BRANCH_CODE", SqlDbType.NVarChar, 50).Value = this.drMerchant["branch_code"].ToString();
            // Any value of -1 or below means no order and is stored as NULL.
            if (order_id_on_orion > -1)
            {
                cmd.Parameters.Add("@ORDER_ID_ON_ORION", SqlDbType.Int).Value = order_id_on_orion;
            }
            else
            {
                cmd.Parameters.Add("@ORDER_ID_ON_ORION", SqlDbType.Int).Value = DBNull.Value;
            }

            try
            {
                retVal = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (SqlException ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                MessageBox.Show(this, "Мэдээлэл татаж авч чадсангүй\n" + ex.Message);
                return -1;
            }
            cmd.Parameters.Clear();
            cmd.Dispose();
            return retVal;
        }

        /// <summary>
        /// Copies the provider's invoice fields onto the row reserved earlier, matched by
        /// alreren_row_id. Parameter building and execution sit in separate try blocks. Any error
        /// while reading the invoice fields, not only a SqlException, is reported and returns false
        /// before the database is touched.
        /// </summary>
        private bool fill_alreren_payment_to_local()
        {
            SqlCommand cmd = new SqlCommand("UPDATE ALREREN_INVOICE SET FULL_ID = @FULL_ID, INVOICE_ID = @INVOICE_ID, TERMINAL_ID = @TERMINAL_ID, AMOUNT = @AMOUNT, QR_CODE = @QR_CODE, DESCRIPTION = @DESCRIPTION, VENDOR_ID = @VENDOR_ID, PROCESS_CODE_ID = @PROCESS_CODE_ID, PRICE_ID = @PRICE_ID, INVOICE_STATUS = @INVOICE_STATUS, INVOICE_STATUS_DATE= @INVOICE_STATUS_DATE WHERE ID = @ID", this.Conn);
            try
            {
                cmd.Parameters.Add("@ID", SqlDbType.Int).Value = alreren_row_id;
                if (full_id != string.Empty)
                {
                    cmd.Parameters.Add("@FULL_ID", SqlDbType.VarChar, 20).Value = full_id;
                }
                else
                {
                    cmd.Parameters.Add("@FULL_ID", SqlDbType.VarChar, 20).Value = DBNull.Value;
                }
                cmd.Parameters.Add("@XUSER_ID1", SqlDbType.Int).Value = this.UserID;
                cmd.Parameters.Add("@SYSTEM_DATE", SqlDbType.DateTime).Value = this.systemdate;
                cmd.Parameters.Add("@GUID", SqlDbType.NVarChar, 50).Value = this.guid;
                cmd.Parameters.Add("@INVOICE_ID", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_class.id;
                cmd.Parameters.Add("@TERMINAL_ID", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_class.terminal_id;
                cmd.Parameters.Add("@AMOUNT", SqlDbType.Decimal).Value = this.alreren_invoice_class.amount;
                cmd.Parameters.Add("@QR_CODE", SqlDbType.NVarChar, 1000).Value = this.alreren_invoice_class.qr_code;
                cmd.Parameters.Add("@DESCRIPTION", SqlDbType.NVarChar, 500).Value = this.alreren_invoice_class.description;
                cmd.Parameters.Add("@VENDOR_ID", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_class.vendor_id;
                // A process_code_id found in FormPlugin.NULL is stored as NULL.
                if (!PluginInterface.FormPlugin.NULL.Contains(this.alreren_invoice_class.process_code_id))
                {
                    cmd.Parameters.Add("@PROCESS_CODE_ID", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_class.process_code_id;
                }
                else
                {
                    cmd.Parameters.Add("@PROCESS_CODE_ID", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                }
                cmd.Parameters.Add("@PRICE_ID", SqlDbType.Int).Value = PluginInterface.FormPlugin.DefaultSettings.suulgats_id;
                cmd.Parameters.Add("@INVOICE_STATUS", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_class.invoice_status;
                cmd.Parameters.Add("@INVOICE_STATUS_DATE", SqlDbType.DateTime).Value = this.alreren_invoice_class.invoice_status_date;
            }
            catch (Exception ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                MessageBox.Show(this, "Мэдээлэл шивж чадсангүй\n" + ex.Message);
                return false;
            }
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                MessageBox.Show(this, "Мэдээлэл шивж чадсангүй.\n" + ex.Message);
                return false;
            }
            cmd.Parameters.Clear();
            cmd.Dispose();
            return true;
        }

        /// <summary>
        /// Builds and runs an UPDATE of ALREREN_INVOICE with the final status after a PAID or CLOSED
        /// result. Only the first transaction of the first payment is recorded; with no payments or
        /// no transactions, every payment column is sent as NULL.
        /// </summary>
        private bool update_alreren_invoice_terminal()
        {
            SqlCommand cmd = new SqlCommand("UPDATE ALREREN_INVOICE SET FULL_ID = @FULL_ID, INVOICE_ID = @INVOICE_ID, INVOICE_STATUS = @INVOICE_STATUS, INVOICE_STATUS_DATE = @INVOICE_STATUS_DATE, XUSER_ID1 = @XUSER_ID1, BANK_CODE = @BANK_CODE, ACCOUNT_BANK_CODE = @ACCOUNT_BANK_CODE, ACCOUNT_BANK_NAME = @ACCOUNT_BANK_NAME, ACCOUNT_NUMBER = @ACCOUNT_NUMBER, TRAN_AMOUNT = @AMOUNT, TRANSACTION_ID = @TRANSACTION_ID, TRAN_DESCRIPTION = @TRAN_DESCRIPTION WHERE ID = @ID", this.Conn);
            try
            {
                cmd.Parameters.Add("@ID", SqlDbType.Int).Value = alreren_row_id;
                cmd.Parameters.Add("@FULL_ID", SqlDbType.VarChar, 20).Value = full_id != string.Empty ? (object)full_id : DBNull.Value;
                cmd.Parameters.Add("@INVOICE_ID", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_status.id;
                cmd.Parameters.Add("@INVOICE_STATUS", SqlDbType.NVarChar, 50).Value = this.alreren_invoice_status.invoice_status;
                cmd.Parameters.Add("@INVOICE_STATUS_DATE", SqlDbType.DateTime).Value = this.alreren_invoice_status.invoice_status_date;
                cmd.Parameters.Add("@XUSER_ID1", SqlDbType.Int).Value = this.UserID;
                // Each level is tested before it is indexed, so an empty payment or transaction
                // list cannot throw here.
                if (this.alreren_invoice_status.payments != null && this.alreren_invoice_status.payments.Count > 0 && this.alreren_invoice_status.payments[0].transactions != null && this.alreren_invoice_status.payments[0].transactions.Count > 0)
                {
                    AlreRen_Invoice_Status_Payment_Tran alreren_invoice_status_payment_tran = this.alreren_invoice_status.payments[0].transactions[0];
                    cmd.Parameters.Add("@BANK_CODE", SqlDbType.NVarChar, 50).Value = alreren_invoice_status_payment_tran.transaction_bank_code;
                    cmd.Parameters.Add("@ACCOUNT_BANK_CODE", SqlDbType.NVarChar, 50).Value = alreren_invoice_status_payment_tran.account_bank_code;
                    cmd.Parameters.Add("@ACCOUNT_BANK_NAME", SqlDbType.NVarChar, 200).Value = alreren_invoice_status_payment_tran.account_bank_name;
                    cmd.Parameters.Add("@ACCOUNT_NUMBER", SqlDbType.NVarChar, 50).Value = alreren_invoice_status_payment_tran.account_number;
                    cmd.Parameters.Add("@AMOUNT", SqlDbType.Decimal).Value = alreren_invoice_status_payment_tran.amount;
                    cmd.Parameters.Add("@TRANSACTION_ID", SqlDbType.NVarChar, 200).Value = alreren_invoice_status_payment_tran.id;
                    cmd.Parameters.Add("@TRAN_DESCRIPTION", SqlDbType.NVarChar, 1000).Value = alreren_invoice_status_payment_tran.description;
                }
                else
                {
                    cmd.Parameters.Add("@BANK_CODE", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                    cmd.Parameters.Add("@ACCOUNT_BANK_CODE", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                    cmd.Parameters.Add("@ACCOUNT_BANK_NAME", SqlDbType.NVarChar, 200).Value = DBNull.Value;
                    cmd.Parameters.Add("@ACCOUNT_NUMBER", SqlDbType.NVarChar, 50).Value = DBNull.Value;
                    cmd.Parameters.Add("@AMOUNT", SqlDbType.Decimal).Value = DBNull.Value;
                    cmd.Parameters.Add("@TRANSACTION_ID", SqlDbType.NVarChar, 200).Value = DBNull.Value;
                    cmd.Parameters.Add("@TRAN_DESCRIPTION", SqlDbType.NVarChar, 1000).Value = DBNull.Value;
                }
            }
            catch (Exception ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                MessageBox.Show(this, "Мэдээлэл шивж чадсангүй\n" + ex.Message);
                return false;
            }
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                MessageBox.Show(this, "Мэдээлэл шивж чадсангүй.\n" + ex.Message);
                return false;
            }
            cmd.Parameters.Clear();
            cmd.Dispose();
            return true;
        }

        /// <summary>
        /// Saves a looked-up IBAN for every MERCHANT_ACCOUNTS row with this bank code and account
        /// number. On a SqlException it shows the error and returns false, which stops invoice
        /// creation.
        /// </summary>
        private bool modify_merchant(string account_bank_code, string account_number, string iban)
        {
            SqlCommand cmd = new SqlCommand("UPDATE MERCHANT_ACCOUNTS SET IBAN_NUMBER = @IBAN_NUMBER WHERE ACCOUNT_BANK_CODE = @ACCOUNT_BANK_CODE AND ACCOUNT_NUMBER = @ACCOUNT_NUMBER", this.Conn);
            cmd.Parameters.Add("@ACCOUNT_BANK_CODE", SqlDbType.NVarChar, 50).Value = account_bank_code;
            cmd.Parameters.Add("@ACCOUNT_NUMBER", SqlDbType.NVarChar, 50).Value = account_number;
            cmd.Parameters.Add("@IBAN_NUMBER", SqlDbType.NVarChar, 50).Value = iban;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
                MessageBox.Show(this, "Мерчант мөр шинэчилж чадсангүй.\n" + ex.Message);
                return false;
            }
            cmd.Parameters.Clear();
            cmd.Dispose();
            return true;
        }

        /// <summary>
        /// Sends the new invoice to the web service under the name alreren_modi_invoice. The
        /// parameters are collected on a fresh FormPlugin, which is disposed right after the call.
        /// Only the success flag is returned, and no message is shown here.
        /// </summary>
        private bool modi_alreren_invoice()
        {
            FormPlugin frm = new FormPlugin();

            frm.webapi_add_sql_param("@ALREREN_ROW_ID", "int", 0, alreren_row_id);
            frm.webapi_add_sql_param("@INVOICE_ID", "nvarchar", 50, this.alreren_invoice_class.id);
            frm.webapi_add_sql_param("@TERMINAL_ID", "nvarchar", 50, this.alreren_invoice_class.terminal_id);
            frm.webapi_add_sql_param("@MERCHANT_ID", "nvarchar", 50, this.drMerchant["merchant_id"].ToString());
            frm.webapi_add_sql_param("@BRANCH_CODE", "nvarchar", 50, this.drMerchant["branch_code"].ToString());
            // The QR text is always sent as NULL here; only the local row gets it.
            frm.webapi_add_sql_param("@QR_CODE", "nvarchar", 1000, DBNull.Value);
            frm.webapi_add_sql_param("@VENDOR_ID", "nvarchar", 50, this.alreren_invoice_class.vendor_id);
            if (full_id != string.Empty)
            {
                frm.webapi_add_sql_param("@FULL_ID", "varchar", 20, full_id);
            }
            else
            {
                frm.webapi_add_sql_param("@FULL_ID", "varchar", 20, DBNull.Value);
            }
            if (order_id_on_orion > -1)
            {
                frm.webapi_add_sql_param("@ORDER_ID_ON_ORION", "int", 0, order_id_on_orion);
            }
            else
            {
                frm.webapi_add_sql_param("@ORDER_ID_ON_ORION", "int", 0, DBNull.Value);
            }
            frm.webapi_add_sql_param("@AMOUNT", "decimal", 0, alreren_amount);
            frm.webapi_add_sql_param("@DESCRIPTION", "nvarchar", 500, this.alreren_invoice_class.description);

            // Only the first row with is_default = 1 is sent; with no default account, all four
            // account values are NULL.
            System.Data.DataRow[] dr_def_account = this.ds.Tables[tMerchantAccounts].Select("is_default = 1");
            if (dr_def_account.Length > 0)
            {
                frm.webapi_add_sql_param("@ACCOUNT_BANK_CODE", "nvarchar", 50, dr_def_account[0]["account_bank_code"].ToString());
                frm.webapi_add_sql_param("@ACCOUNT_NUMBER", "nvarchar", 50, dr_def_account[0]["account_number"].ToString());
                frm.webapi_add_sql_param("@IBAN_NUMBER", "nvarchar", 50, dr_def_account[0]["iban_number"].ToString());
                frm.webapi_add_sql_param("@ACCOUNT_NAME", "nvarchar", 50, dr_def_account[0]["account_name"].ToString());
            }
            else
            {
                frm.webapi_add_sql_param("@ACCOUNT_BANK_CODE", "nvarchar", 50, DBNull.Value);
                frm.webapi_add_sql_param("@ACCOUNT_NUMBER", "nvarchar", 50, DBNull.Value);
                frm.webapi_add_sql_param("@IBAN_NUMBER", "nvarchar", 50, DBNull.Value);
                frm.webapi_add_sql_param("@ACCOUNT_NAME", "nvarchar", 50, DBNull.Value);
            }

            frm.webapi_add_sql_param("@REG_NO", "nvarchar", 50, PluginInterface.FormPlugin.com_regno);
            frm.webapi_add_sql_param("@DATABASE_NAME", "nvarchar", 50, this.Conn.Database);
            frm.webapi_add_sql_param("@SERVER_NAME", "nvarchar", 50, PluginInterface.FormPlugin.com_server);
            frm.webapi_add_sql_param("@WHOUSE_ID", "int", 0, warehouse_id);
            frm.webapi_add_sql_param("@SUULGATS_ID", "int", 0, PluginInterface.FormPlugin.DefaultSettings.suulgats_id);
            frm.webapi_add_sql_param("@HDD_ID", "nvarchar", 50, PluginInterface.FormPlugin.com_hdd_id);
            // This takes local_merchant_id from the merchant row, while add_alreren_invoice takes
            // AlreRenStaffs.local_merchant_id.
            frm.webapi_add_sql_param("@LOCAL_MERCHANT_ID", "int", 0, this.drMerchant["local_merchant_id"]);
            frm.webapi_add_sql_param("@MERCHANT_NAME", "ntext", 0, this.drMerchant["name"]);
            frm.webapi_add_sql_param("@XUSER_ID1", "int", 0, this.UserID);
            frm.webapi_add_sql_param("@ND_USERNAME", "nvarchar", 50, PluginInterface.FormPlugin.DefaultSettings.nd_username);
            frm.webapi_add_sql_param("@ND_PASSWORD", "nvarchar", 50, PluginInterface.FormPlugin.DefaultSettings.nd_password);
            frm.webapi_add_sql_param("@INVOICE_STATUS", "nvarchar", 50, this.alreren_invoice_class.invoice_status);
            frm.webapi_add_sql_param("@INVOICE_STATUS_DATE", "datetime", 0, this.alreren_invoice_class.invoice_status_date);

            PluginInterface.FormPlugin.Common_Output cOut = frm.webapi_dbres_fill_full("alreren_modi_invoice", "daily/get_wamb_n", "res");
            frm.Dispose();
            if (!cOut.is_succeeded)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the final status and first-transaction details to the web service under
        /// alreren_update_invoice, field for field like update_alreren_invoice_terminal. Missing payments
        /// give NULL values, and only the success flag is returned.
        /// </summary>
        private bool UpdateRecord2Local2Webapi()
        {
            FormPlugin frm = new FormPlugin();
            frm.webapi_add_sql_param("@INVOICE_ID", "nvarchar", 50, this.alreren_invoice_status.id);
            frm.webapi_add_sql_param("@INVOICE_STATUS", "nvarchar", 50, this.alreren_invoice_status.invoice_status);
            frm.webapi_add_sql_param("@INVOICE_STATUS_DATE", "datetime", 0, this.alreren_invoice_status.invoice_status_date);
            if (this.alreren_invoice_status.payments != null && this.alreren_invoice_status.payments.Count > 0 && this.alreren_invoice_status.payments[0].transactions != null && this.alreren_invoice_status.payments[0].transactions.Count > 0)
            {
                AlreRen_Invoice_Status_Payment_Tran alreren_invoice_status_payment_tran = this.alreren_invoice_status.payments[0].transactions[0];
                frm.webapi_add_sql_param("@BANK_CODE", "nvarchar", 50, alreren_invoice_status_payment_tran.transaction_bank_code);
                frm.webapi_add_sql_param("@ACCOUNT_BANK_CODE", "nvarchar", 50, alreren_invoice_status_payment_tran.account_bank_code);
                frm.webapi_add_sql_param("@ACCOUNT_BANK_NAME", "nvarchar", 200, alreren_invoice_status_payment_tran.account_bank_name);
                frm.webapi_add_sql_param("@ACCOUNT_NUMBER", "nvarchar", 50, alreren_invoice_status_payment_tran.account_number);
                // The amount is converted to decimal here, while the local update passes it
                // unconverted.
                frm.webapi_add_sql_param("@AMOUNT", "decimal", 0, Convert.ToDecimal(alreren_invoice_status_payment_tran.amount));
                frm.webapi_add_sql_param("@TRANSACTION_ID", "nvarchar", 200, alreren_invoice_status_payment_tran.id);
                frm.webapi_add_sql_param("@TRAN_DESCRIPTION", "nvarchar", 1000, alreren_invoice_status_payment_tran.description);
            }
            else
            {
                frm.webapi_add_sql_param("@BANK_CODE", "nvarchar", 50, DBNull.Value);
                frm.webapi_add_sql_param("@ACCOUNT_BANK_CODE", "nvarchar", 50, DBNull.Value);
                frm.webapi_add_sql_param("@ACCOUNT_BANK_NAME", "nvarchar", 200, DBNull.Value);
                frm.webapi_add_sql_param("@ACCOUNT_NUMBER", "nvarchar", 50, DBNull.Value);
                frm.webapi_add_sql_param("@AMOUNT", "decimal", 0, DBNull.Value);
                frm.webapi_add_sql_param("@TRANSACTION_ID", "nvarchar", 200, DBNull.Value);
                frm.webapi_add_sql_param("@TRAN_DESCRIPTION", "nvarchar", 1000, DBNull.Value);
            }
            PluginInterface.FormPlugin.Common_Output cOut = frm.webapi_dbres_fill_full("alreren_update_invoice", "daily/get_wamb_n", "res");
            frm.Dispose();
            if (!cOut.is_succeeded)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs one status check for both background polling and the button; is_background
        /// suppresses the progress text. The steps are a first check through
        /// AlreRenCheckInvoieStatusFromORIONQPay, a token refresh when needed, the provider status
        /// query, and on PAID or CLOSED the saving of the result.
        /// </summary>
        private void check_status(bool is_background)
        {
            bool is_requested = false;

            // When the first check fails, the method goes on only if a request was actually made
            // and no internet problem is flagged. A failure before any request is made, or with an
            // internet problem, ends the check.
            if (!AlreRenStaffs.AlreRenCheckInvoieStatusFromORIONQPay(this.alreren_invoice_class.id, out is_requested))
            {
                if (is_requested)
                {
                    if (PluginInterface.FormPlugin.is_internet_has_problem)
                    {
                        FormPlugin.SetOrShowErrMsg("Интернет холболт тогтворгүй байна.\nAlreRen-тай холбогдож чадсангүй");
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // A new token is fetched when there is none, when it is no longer active, or when its
            // access token is empty.
            if (AlreRenStaffs.AlreRen_Token==null || (AlreRenStaffs.AlreRen_Token != null && (!AlreRenStaffs.AlreRen_Token.IsActive() || AlreRenStaffs.AlreRen_Token.access_token == string.Empty )))
            {
                if (!is_background) FormPlugin.SetProcessMsg("Төлөв шалгалт хийх AlreRen хүсэлт болон холболт хийж байна ...");
                if (!AlreRenStaffs.AlreRen_Get_Token(drMerchant["merchant_id"].ToString(), false))
                {
                    if (PluginInterface.FormPlugin.is_internet_has_problem)
                    {
                        FormPlugin.SetOrShowErrMsg("Интернет холболт тогтворгүй байна.\nAlreRen-тай холбогдож чадсангүй");
                    }
                    return;
                }

                if (is_terminate) return;
            }

            if (!is_background) FormPlugin.SetProcessMsg("AlreRen төлөв шалгалт хийж байна ...");
            this.alreren_invoice_status = null;
            // alreren_invoice_status was cleared just above, so a failed call cannot leave the
            // previous result in place.
            if (!AlreRenStaffs.AlreRenCheckInvoieStatus(this.alreren_invoice_class.id, out this.alreren_invoice_status, false))
            {
                return;
            }

            if (this.alreren_invoice_status != null)
            {
                // Both PAID and CLOSED stop polling, but only PAID sets is_paid; any other status
                // leaves the timer running for the next tick. A background check then ends the
                // session on either.
                if (this.alreren_invoice_status.invoice_status == "PAID" || this.alreren_invoice_status.invoice_status == "CLOSED")
                {
                    if (this.alreren_invoice_status.invoice_status == "PAID")
                    {
                        this.is_paid = true;
                    }
                    tmrTimer.Stop();
                    if (this.alreren_invoice_status.payments != null && this.alreren_invoice_status.payments.Count > 0 && this.alreren_invoice_status.payments[0].transactions != null && this.alreren_invoice_status.payments[0].transactions.Count > 0)
                    {
                        // Example: with a first transaction whose account_bank_name is X, the note
                        // becomes 'VISA Card Notes: X [CARD XXXX] => ' followed by the invoice
                        // description.
                        alreren_note = "VISA Card Notes: " + this.alreren_invoice_status.payments[0].transactions[0].account_bank_name + " [CARD XXXX] => " + this.alreren_invoice_class.description;
                    }

                    if (!is_background) FormPlugin.SetProcessMsg("AlreRen холболт хийгдэж гүйлгээний мэдээлэл хадгалж байна сері ...");
                    // A failed save does not stop the flow: the local update and the web service
                    // update are each tried. A failure flags an internet problem only when the
                    // connectivity check also fails, and bwBackground_RunWorkerCompleted turns
                    // that flag into a Cancel ending.
                    if (!update_alreren_invoice_terminal())
                    {
                        if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                        {
                            PluginInterface.FormPlugin.is_internet_has_problem = true;
                            FormPlugin.SetOrShowErrMsg("Интернет холболт тогтворгүй байна.\nОРИОН-н сервертэй холбогдож чадсангүй.");
                        }
                    }

                    if (!is_background) FormPlugin.SetProcessMsg("ОРИОН-н webapi-ийн дагуу SQL Server-т мэдээлэл хадгалж байна ...");
                    if (!UpdateRecord2Local2Webapi())
                    {
                        if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                        {
                            PluginInterface.FormPlugin.is_internet_has_problem = true;
                            FormPlugin.SetOrShowErrMsg("Интернет холболт тогтворгүй байна.\nОРИОН-н сервертэй холбогдож чадсангүй.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs a quiet check off the UI thread, started by a polling tick that found this worker
        /// idle.
        /// </summary>
        private void bwBackground_DoWork(object sender, DoWorkEventArgs e)
        {
            check_status(true);
        }

        /// <summary>
        /// Decides the outcome after each background check. A payment ends with OK, a flagged
        /// internet problem or a closed invoice ends with Cancel, and otherwise polling continues.
        /// Payment wins over an internet flag raised while saving.
        /// </summary>
        private void bwBackground_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.is_paid)
            {
                Stop("\nТөлбөр төлсөн байна.\n");
                onFinished(this.is_paid, "\nТөлбөр төлсөн байна.\n", DialogResult.OK);
            }
            else if (PluginInterface.FormPlugin.is_internet_has_problem)
            {
                Stop("\nИнтернэт холболт\nтогтворгүй байна. Дахин оролдоно уу.\n");
                onFinished(this.is_paid, "\nИнтернэт холболт\nтогтворгүй байна. Дахин оролдоно уу.\n", DialogResult.Cancel);
            }
            else if (this.alreren_invoice_status != null && this.alreren_invoice_status.invoice_status == "CLOSED")
            {
                Stop("\nНэхэмжлэх хаагдсан байна.\n");
                onFinished(this.is_paid, "\nНэхэмжлэх хаагдсан байна.\n", DialogResult.Cancel);
            }
            else
            {
                // A button press made during this check was deferred; it is replayed now that the
                // worker is free.
                if (was_time_elapsed)
                {
                    was_time_elapsed = false;

                    click_simulate(null, null);
                }
            }
        }

        /// <summary>
        /// Fires every 300 ms while the QR is shown. Every fifth tick updates the counter label, in
        /// steps of about 1.5 seconds; tick 10, for example, shows 2. A new check starts only when
        /// the previous one has finished, so checks never overlap and their real rate depends on
        /// how long each takes.
        /// </summary>
        private void tmrTimer_Tick(object sender, EventArgs e)
        {
            upd_counter++;
            if (upd_counter % 5 == 0)
            {
                lbAlreRenCheckSec.Invoke(new MethodInvoker(delegate { 
                    lbAlreRenCheckSec.Text = (upd_counter / 5).ToString();
                }));
            }
            
            // Stopping here ends future ticks, but the line below can still start one more check
            // on this tick.
            if (this.is_paid) tmrTimer.Stop();
            if (!bwBackground.IsBusy) bwBackground.RunWorkerAsync();
        }

        /// <summary>
        /// Runs a visible status check on demand from BtnSimulate, and is also replayed with null
        /// arguments after a background check. If a background check is running, the press is
        /// deferred through was_time_elapsed, so two checks never run at once. Polling is paused
        /// around the check and restarted afterwards unless the payment is already known.
        /// </summary>
        private void click_simulate(object sender, EventArgs e)
        {
            if (bwBackground.IsBusy)
            {
                was_time_elapsed = true;
                return;
            }
            if (tmrTimer.Enabled)
            {
                tmrTimer.Stop();
            }

            // check_status_now runs the shared check and show_if_succeed reports its result; both
            // are handed to FormPlugin.ShowLoading.
            FormPlugin.ShowLoading(check_status_now, show_if_succeed);
            if (!is_paid)
            {
                if (!tmrTimer.Enabled) tmrTimer.Start();
            }
            return;
        }

        private void check_status_now()
        {
            check_status(false);
        }

        /// <summary>
        /// A found payment ends the session with DialogResult.None. Otherwise a message box is
        /// shown and the QR stays up for further checks.
        /// </summary>
        private void show_if_succeed() 
        {
            if (this.is_paid)
            {
                Stop("\nТөлбөр төлсөн байна.\nГүйлгээний жагсаалтын цонхыг түр хүлээнэ үү ...\n");
                onFinished(this.is_paid, "\nТөлбөр төлсөн байна.\nГүйлгээний жагсаалтын цонхыг түр хүлээнэ үү ...\n", DialogResult.None);
            }
            else
            {
                MessageBox.Show(this, "AlreRen-д хүсэлт илгээж төлөв шалгаж чадсангүй!");
            }
        }

        /// <summary>
        /// Counts the seconds of invoice creation and enforces max_line_elapsed. With the limit of
        /// 30, ticks 1 to 30 raise the count to 30, and the 31st tick ends the session, about 31
        /// seconds after Start. A failed connectivity check adds a message box first; the ending is
        /// Cancel either way. The clock stops once bwWorker completes, so it never limits the
        /// polling phase.
        /// </summary>
        private void tmrTimer_elapsed_Tick(object sender, EventArgs e)
        {
            if (line_elapsed >= max_line_elapsed)
            {
                tmrTimer_elapsed.Stop();
                if (!FormPlugin.CheckForInternetConnection())
                {
                    MessageBox.Show(this, "Интернэт холболт шалгана уу!");
                }
                Stop(max_line_elapsed.ToString() + " seconds elapsed");
                onFinished(this.is_paid, max_line_elapsed.ToString() + " seconds elapsed", DialogResult.Cancel);
                return;
            }
            line_elapsed++;
            // The same label later shows the polling count, which is why
            // bwWorker_RunWorkerCompleted resets its text.
            lbAlreRenCheckSec.Text = line_elapsed.ToString();
        }
    }
}
