namespace AlroVik
{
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
