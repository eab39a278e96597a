namespace Support
{
    /// <summary>
    /// A country of the package's country.txt; Name is null until one is chosen.
    /// </summary>
    public sealed class DB_Country
    {
        public int Code;
        public string Name;
    }
}
