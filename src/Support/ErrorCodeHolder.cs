namespace Support
{
    /// <summary>
    /// The first error code recorded in this run; 0 while none is.
    /// </summary>
    internal static class ErrorCodeHolder
    {
        public static int ErrorCode;
    }
}
