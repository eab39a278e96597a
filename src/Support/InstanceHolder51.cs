using System.Text;

namespace Support
{
    internal static class InstanceHolder51
    {
        public static Encoding Invoke()
        {
            return Encoding.ASCII;
        }
    }
}
