namespace Support
{
    internal static class ValueCodec
    {
        /// <summary>
        /// The 32-bit unsigned sum of the bytes.
        /// </summary>
        public static uint Checksum(byte[] data)
        {
            uint sum = 0;
            foreach (byte value in data)
            {
                unchecked { sum += value; }
            }
            return sum;
        }
    }
}
