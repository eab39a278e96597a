namespace Support
{
    /// <summary>
    /// Gives the status once the checks have passed and while the update starts, as a StringResources id.
    /// </summary>
    internal static class ReadyMessageProvider
    {
        public static string GetText()
        {
            return StringResources.Get(417);
        }
    }
}
