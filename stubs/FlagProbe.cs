// Stand-in for the USB driver's link flag, which these machines lack: it is set while the
// device file that Channel uses (TALRALOR_DEVICE) is there.
using System.IO;

namespace Support
{
    internal sealed class FlagProbe
    {
        public bool IsFlagSet()
        {
            return File.Exists(Channel.DevicePath);
        }
    }
}
