/*
 * Describes a merchant in flat string fields that all start empty. It carries two name sets,
 * company_name with owner names and name with first and last names, beside type; nothing here
 * chooses between them, so callers decide which set applies.
 */
using AlroVik;

namespace AlroVik
{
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
        public AlreRen_Merchant_Class() { }
    }
}
