using System;
using System.Globalization;
using System.Windows.Forms;

namespace Support
{
    /// <summary>
    /// Sends a section to the device: a descriptor to the command address, then the image in
    /// packets to the data address, with the progress on the form's bar and label.
    /// </summary>
    internal sealed class ProgressReporter
    {
        /// <summary>
        /// StepInput.PacketsIn divides by this same constant, so block counts match the packets Run
        /// sends.
        /// </summary>
        internal const int PacketSize = 256;
        private const uint CommandAddress = 0x1000;
        private const uint DataAddress = 0x2000;
        private const int TransferCode = 1;
        private const int SendCode = 2;
        private const int PrepareCode = 3;
        private const int VerifyCode = 4;

        private ProgressBar bar;
        private Label label;

        public void setUIRelation(ProgressBar bar, Label label)
        {
            this.bar = bar;
            this.label = label;
        }

        public bool Transfer(Channel channel, byte[] image, ValueBlock block, int kind)
        {
            return Run(channel, TransferCode, kind, image, block);
        }

        /// <summary>
        /// Send and Prepare always put 0 in the descriptor's kind field.
        /// </summary>
        public bool Send(Channel channel, byte[] image, ValueBlock block)
        {
            return Run(channel, SendCode, 0, image, block);
        }

        public bool Prepare(Channel channel, byte[] image, ValueBlock block)
        {
            return Run(channel, PrepareCode, 0, image, block);
        }

        public bool Verify(Channel channel, byte[] image, ValueBlock block, int kind)
        {
            return Run(channel, VerifyCode, kind, image, block);
        }

        /// <summary>
        /// True when every write returned its length; the first that does not ends the run.
        /// </summary>
        private bool Run(Channel channel, int code, int kind, byte[] image, ValueBlock block)
        {
            // Eight 32-bit fields make a 32-byte descriptor. The casts turn a negative int count
            // into a large uint.
            uint[] fields =
            {
                (uint)code, (uint)kind, block.FirstCount, (uint)block.SecondCount, (uint)block.ThirdCount,
                block.FirstOffset, block.SecondOffset, block.ThirdOffset,
            };
            byte[] descriptor = new byte[fields.Length * 4];
            for (int i = 0; i < descriptor.Length; i++)
            {
                // Little-endian: byte i is bits 8*(i%4) upward of field i/4. So code 1 gives 01 00
                // 00 00, and byte 5 is the second byte of kind.
                descriptor[i] = (byte)(fields[i / 4] >> (8 * (i % 4)));
            }
            // setUIRelation must have been called first, since bar and label are null until then.
            Show(0);
            if (channel.Write(descriptor, 0, CommandAddress, (uint)descriptor.Length) != descriptor.Length)
            {
                return false;
            }
            // FirstCount, not the image length, sets how many packets go out. With FirstCount 0,
            // only the descriptor is written and the bar jumps to 100.
            for (uint packet = 0; packet < block.FirstCount; packet++)
            {
                uint offset = packet * PacketSize;
                // The last packet may be short: a 600-byte image goes as 256, 256, then 88 bytes.
                uint length = (uint)Math.Min(PacketSize, image.Length - offset);
                if (channel.Write(image, offset, DataAddress, length) != length)
                {
                    return false;
                }
                // FirstCount is at least 1 inside the loop, so there is no division by zero. After
                // packet 1 of 3, the bar shows 33.
                Show((int)((packet + 1) * 100 / block.FirstCount));
            }
            Show(100);
            return true;
        }

        private void Show(int percent)
        {
            // Run passes only 0 to 100, which fits a bar left at its default range. Outside the
            // bar's range, Value throws.
            bar.Value = percent;
            label.Text = string.Format(CultureInfo.InvariantCulture, "{0}%", percent);
        }
    }
}
