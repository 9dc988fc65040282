/*
 * A city or province as a code and name pair, both starting empty.
 */
using AlroVik;

namespace AlroVik
{
    public class AlreRen_CityProvince
    {
        public string code = string.Empty;
        public string name = string.Empty;
        public AlreRen_CityProvince() { }

    }
}
