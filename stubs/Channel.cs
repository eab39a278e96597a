// Stand-in for the USB device and its driver, which these machines lack. The device is the
// text file named by the environment variable TALRALOR_DEVICE: while it is there the device is
// attached, its Key=Value lines are the system info, and each write is appended to the file's
// .log as one line "address length bytes-in-hex".
using System;
using System.Globalization;
using System.IO;

namespace Support
{
    internal sealed class Channel
    {
        internal static string DevicePath
        {
            get { return Environment.GetEnvironmentVariable("TALRALOR_DEVICE"); }
        }

        /// <summary>
        /// 0 while the device answers, else 1.
        /// </summary>
        public int Con_PT()
        {
            return File.Exists(DevicePath) ? 0 : 1;
        }

        public string[] Get_SystemInfo()
        {
            return File.Exists(DevicePath) ? File.ReadAllLines(DevicePath) : new string[0];
        }

        public int Get_LED_light_sec()
        {
            return (int)StepInput.Number(StepInput.ReadValues(Get_SystemInfo()), "LedSec");
        }

        /// <summary>
        /// Writes length bytes of data from offset to the device's address; returns length, or -1
        /// with nothing written when the device is gone or the bytes are not all in data.
        /// </summary>
        public int Write(byte[] data, uint offset, uint address, uint length)
        {
            if (!File.Exists(DevicePath) || data == null || (long)offset + length > data.Length)
            {
                return -1;
            }
            string bytes = BitConverter.ToString(data, (int)offset, (int)length).Replace("-", "");
            File.AppendAllText(DevicePath + ".log", string.Format(CultureInfo.InvariantCulture,
                "0x{0:X8} {1} {2}{3}", address, length, bytes, Environment.NewLine));
            return (int)length;
        }
    }
}
