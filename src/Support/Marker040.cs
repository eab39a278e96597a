namespace Support
{
    /// <summary>
    /// Gives the status once the checks have passed and while the update starts, as a StringResources id.
    /// </summary>
    internal static class Marker040
    {
        public static string GetText()
        {
            return StringResources.Get(417);
        }
    }
}
