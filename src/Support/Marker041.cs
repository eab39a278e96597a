using System;

namespace Support
{
    internal static class Marker041
    {
        public static bool Invoke(DateTime until, DateTime now)
        {
            return until > now;
        }
    }
}
