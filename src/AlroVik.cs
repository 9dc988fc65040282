using System.Data;

namespace AlroVik
{
    /// <summary>The SQL types that the screens give their parameters (AlroVik.Int, AlroVik.NVarChar, ...).</summary>
    public static class AlroVik
    {
        public const SqlDbType Int = SqlDbType.Int;
        public const SqlDbType NVarChar = SqlDbType.NVarChar;
        public const SqlDbType DateTime = SqlDbType.DateTime;
        public const SqlDbType Decimal = SqlDbType.Decimal;
        public const SqlDbType VarChar = SqlDbType.VarChar;
        public const SqlDbType Bit = SqlDbType.Bit;
    }

    /// <summary>
    /// The hidden strings of the screens, by number. Their text is not part of this project and is
    /// not decoded here: each gives back its number as "#number".
    /// </summary>
    public static class TextCatalog
    {
        public static string Get(int id) => "#" + id;
        public static string ca(int id) => Get(id);
    }
}
