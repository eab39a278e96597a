namespace Support
{
    /// <summary>
    /// Gives the status when the update has failed, as a StringResources id.
    /// </summary>
    internal static class UpdateFailedMessageProvider
    {
        public static string GetText()
        {
            return StringResources.Get(492);
        }
    }
}
