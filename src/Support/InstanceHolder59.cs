using System;

namespace Support
{
    internal static class InstanceHolder59
    {
        public static void Invoke(ref TimeSpan span, int days, int hours, int minutes, int seconds, int milliseconds)
        {
            span = new TimeSpan(days, hours, minutes, seconds, milliseconds);
        }
    }
}
