using System.Text;

namespace Support
{
    internal static class InstanceHolder58
    {
        public static byte[] Encode(Encoding encoding, string text)
        {
            return encoding.GetBytes(text);
        }
    }
}
