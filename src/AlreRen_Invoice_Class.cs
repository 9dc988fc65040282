/*
 * Carries an invoice both ways: the request side (merchant, amount, currency, callback, receiving
 * accounts) and the reply side (id, status, QR code and image, payment urls, error). String fields
 * start empty, amount starts at zero, and the three lists stay null until assigned, so readers
 * must check them before iterating.
 */
using AlroVik;
using System;
using System.Collections.Generic;

namespace AlroVik
{
    public class AlreRen_Invoice_Class
    {
        public string merchant_id = string.Empty;
        public string branch_code = string.Empty;
        public decimal amount;
        public string currency = ("USD");
        public string customer_name = string.Empty;
        public string customer_logo = string.Empty;
        public string callback_url = string.Empty;
        public string description = string.Empty;
        public List<AlreRen_BankAccount_Class> bank_accounts;
        public string mcc_code = string.Empty;
        public string id = string.Empty;
        public DateTime invoice_status_date { get; set; }
        public string terminal_id = string.Empty;
        public string qr_code = string.Empty;
        public string invoice_status = string.Empty;
        public string legacy_id = string.Empty;
        public string vendor_id = string.Empty;
        /// <summary>
        /// Typed object yet initialised to an empty string, so readers must cast or convert it.
        /// </summary>
        public object process_code_id = string.Empty;
        public string qr_image = string.Empty;
        public List<AlreRen_BankAccount_Class> invoice_bank_accounts;
        public List<AlreRen_Invoice_URL> urls;

        public string error = string.Empty;
        public string message = string.Empty;
        public AlreRen_Invoice_Class()
        {
        }
    }



}
