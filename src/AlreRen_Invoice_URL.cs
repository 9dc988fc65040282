/*
 * A named, described payment link with a logo, one entry in an invoice's urls list.
 */
namespace AlroVik
{
    public class AlreRen_Invoice_URL
    {
        public string name = string.Empty;
        public string description = string.Empty;
        public string logo = string.Empty;
        public string link = string.Empty;
        public AlreRen_Invoice_URL() { }

    }
}
