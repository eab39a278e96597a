using System;

namespace Support
{
    internal static class Marker006
    {
        public static DateTime Invoke()
        {
            return DateTime.Now;
        }
    }
}
