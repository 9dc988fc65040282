/*
 * Models an invoice status reply as a tree: each AlreRen_Invoice_Status holds payments, and each
 * payment holds its transactions, each naming the bank, account and status of one money movement.
 * Both lists are null until assigned, so walking the tree needs a null check at each level.
 */
using AlroVik;
using System;
using System.Collections.Generic;

namespace AlroVik
{
    public class AlreRen_Invoice_Status
    {
        public string id = string.Empty;
        public string invoice_status = string.Empty;
        public DateTime invoice_status_date { get; set; }
        public List<AlreRen_Invoice_Status_Payment> payments;
        public AlreRen_Invoice_Status()
        {
        }
    }
   

    public class AlreRen_Invoice_Status_Payment
    {
        public string id = string.Empty;
        public string terminal_id = string.Empty;
        public string wallet_customer_id = string.Empty;
        /// <summary>
        /// Typed object and initialised to boxed int 0, so a caller must convert it before
        /// arithmetic rather than unbox it straight to decimal, which throws.
        /// </summary>
        public object amount = 0;
        /// <summary>
        /// Also typed object and null by default, unlike the DateTime status date on the invoice.
        /// </summary>
        public object payment_status_date;
        public string currency = string.Empty;
        public string payment_name = string.Empty;
        public string payment_description = string.Empty;
        public string paid_by = string.Empty;
        public string note = string.Empty;
        public string payment_status = string.Empty;
        public List<AlreRen_Invoice_Status_Payment_Tran> transactions;
        public AlreRen_Invoice_Status_Payment() { }
    }
    public class AlreRen_Invoice_Status_Payment_Tran
    {
        public string id = string.Empty;
        public string description = string.Empty;
        public string transaction_bank_code = string.Empty;
        public string account_bank_code = string.Empty;
        public string account_bank_name = string.Empty;
        public string account_number = string.Empty;
        public string iban_number = string.Empty;
        public string status = string.Empty;
        public object amount = 0;
        public string currency = string.Empty;
        public AlreRen_Invoice_Status_Payment_Tran()
        {
        }
    }
}
