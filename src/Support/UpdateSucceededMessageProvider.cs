namespace Support
{
    /// <summary>
    /// Gives the status when the update has ended well, as a StringResources id.
    /// </summary>
    internal static class UpdateSucceededMessageProvider
    {
        public static string GetText()
        {
            return StringResources.Get(467);
        }
    }
}
