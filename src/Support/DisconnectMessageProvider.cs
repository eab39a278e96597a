namespace Support
{
    /// <summary>
    /// Gives the status when the driver's link flag is not set, as a StringResources id.
    /// </summary>
    internal static class DisconnectMessageProvider
    {
        public static string GetText()
        {
            return StringResources.Get(442);
        }
    }
}
