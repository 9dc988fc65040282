using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AlroVik
{
    public class AlreRen_BankAccountInfo
    {
        public string iban { get; set; }
        public object @alias { get; set; }
        public string name { get; set; }
        public object msgId { get; set; }
        public string code { get; set; }
        public string message { get; set; }
        public bool is_succeeded = true;
    }
    public class AlreRen_BankAccount_Class
    {
        public  string id = string.Empty;
        public bool @default = false;
        public string account_bank_code = string.Empty;
        public string account_number = string.Empty;
        public string iban_number = string.Empty;
        public string account_name = string.Empty;
        public bool is_default = false;
        public string invoice_id = string.Empty;
    }
    public class AlreRen_CityProvince
    {
        public string code = string.Empty;
        public string name = string.Empty;
    }
    public class AlreRen_DistrictSoum
    {
        public string code = string.Empty;
        public string name = string.Empty;
    }
    public class AlreRen_Invoice_Class
    {
        public string merchant_id = string.Empty;
        public string branch_code = string.Empty;
        public decimal amount = 0;
        public string currency = "MNT";
        public string customer_name = string.Empty;
        public string customer_logo = string.Empty;
        public string callback_url = string.Empty;
        public string description = string.Empty;
        public string mcc_code = string.Empty;
        public List<AlreRen_BankAccount_Class> bank_accounts = null;
        public string id = string.Empty;
        public DateTime invoice_status_date { get; set; }
        public string terminal_id = string.Empty;
        public string qr_code = string.Empty;
        public string invoice_status = string.Empty;
        public string legacy_id = string.Empty;
        public string vendor_id = string.Empty;
        public object process_code_id = string.Empty;
        public string qr_image = string.Empty;
        public List<AlreRen_BankAccount_Class> invoice_bank_accounts = null;
        public List<AlreRen_Invoice_URL> urls = null;
        public string error = string.Empty;
        public string message = string.Empty;
    }
    public class AlreRen_Invoice_Status
    {
        public string id = string.Empty;
        public string invoice_status = string.Empty;
        public DateTime invoice_status_date { get; set; }
        public List<AlreRen_Invoice_Status_Payment> payments = null;
    }
    public class AlreRen_Invoice_Status_Payment
    {
        public string id = string.Empty;
        public string terminal_id = string.Empty;
        public string wallet_customer_id = string.Empty;
        public object amount = 0;
        public string currency = string.Empty;
        public string payment_name = string.Empty;
        public string payment_description = string.Empty;
        public string paid_by = string.Empty;
        public string note = string.Empty;
        public string payment_status = string.Empty;
        public object payment_status_date = null;
        public List<AlreRen_Invoice_Status_Payment_Tran> transactions = null;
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
        public object amount= 0;
        public string currency = string.Empty;
    }
    public class AlreRen_Invoice_URL
    {
        public string name = string.Empty;
        public string description = string.Empty;
        public string logo = string.Empty;
        public string link = string.Empty;
    }
    public class AlreRen_Merchant_Class
    {
        public string id = string.Empty;
        public string vendor_id = string.Empty;
        public string type = string.Empty;
        public string register_number = string.Empty;
        public string company_name = string.Empty;
        public string owner_first_name = string.Empty;
        public string owner_last_name = string.Empty;
        public string name = string.Empty;
        public string first_name = string.Empty;
        public string last_name = string.Empty;
        public string business_name = string.Empty;
        public string mcc_code = string.Empty;
        public string city = string.Empty;
        public string district = string.Empty;
        public string address = string.Empty;
        public string phone = string.Empty;
        public string email = string.Empty;
    }
    public class AlreRen_Token_Class
    {
        public string token_type = string.Empty;
        public string refresh_expires_in = string.Empty;
        public string refresh_token = string.Empty;
        public string access_token = string.Empty;
        public string expires_in = string.Empty;
        public string scope = string.Empty;
        public string session_state = string.Empty;
        public string terminal_id = string.Empty;
        public DateTime date_started { get; set; }

        public bool IsActive()
        {
            TimeSpan ts = DateTime.Now - date_started;
            return (!(ts.TotalSeconds >= (Convert.ToInt64(expires_in) - 10))); ;
        }
    }
}
