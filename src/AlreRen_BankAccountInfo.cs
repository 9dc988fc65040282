/*
 * Holds a bank-account lookup result: iban and name plus a code and message; is_succeeded starts
 * true until something sets it false.
 */
using AlroVik;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace AlroVik
{
    public class AlreRen_BankAccountInfo
    {
        public bool is_succeeded = true;
        public AlreRen_BankAccountInfo() { }

        public string iban { get; set; }
        /// <summary>
        /// Typed object, so it takes any value and callers must cast.
        /// </summary>
        public object alias { get; set; }
        public string name { get; set; }
        public object msgId { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }
}
