/*
 * A district or soum as a code and name pair, both starting empty.
 */
using AlroVik;

namespace AlroVik
{
    public class AlreRen_DistrictSoum
    {
        public string code = string.Empty;
        public string name = string.Empty;
        public AlreRen_DistrictSoum() { }
    }
}
