namespace Support
{
    internal static class ByteBufferFactory
    {
        /// <summary>
        /// Zero-filled array of length bytes; a negative length throws OverflowException.
        /// </summary>
        public static byte[] Create(int length)
        {
            return new byte[length];
        }
    }
}
