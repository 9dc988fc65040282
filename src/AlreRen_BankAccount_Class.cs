/*
 * One bank account attached to an invoice; strings start empty, flags false.
 */
using AlroVik;

namespace AlroVik
{
    public class AlreRen_BankAccount_Class
    {
        public string id = string.Empty;
        public string account_bank_code = string.Empty;
        public string account_number = string.Empty;
        public string iban_number = string.Empty;
        public string account_name = string.Empty;
        public string invoice_id = string.Empty;
        /// <summary>
        /// The @ lets the keyword default serve as a field name; nothing here keeps it in step with
        /// is_default.
        /// </summary>
        public bool @default = false;
        public bool is_default = false;
        public AlreRen_BankAccount_Class()
        {
        }

    }
}
