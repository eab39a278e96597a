namespace Support
{
    /// <summary>
    /// Gives the status while a device is read, as a StringResources id.
    /// </summary>
    internal static class ReadingMessageProvider
    {
        public static string GetText()
        {
            return StringResources.Get(392);
        }
    }
}
