using System;

namespace Support
{
    internal static class Marker070
    {
        public static DateTime Invoke(ref DateTime now, TimeSpan span)
        {
            return now.Add(span);
        }
    }
}
