using System.Windows.Forms;

namespace Support
{
    internal static class InstanceHolder64
    {
        public static void Invoke()
        {
            Application.DoEvents();
        }
    }
}
