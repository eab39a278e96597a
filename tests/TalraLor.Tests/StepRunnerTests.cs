using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Support;
using Xunit;

namespace TalraLor.Tests
{
    public class StepRunnerTests
    {
        /// <summary>
        /// A package loaded by check_PT_ready, the device read as MainForm reads it, and a reporter
        /// on a bar and a label of its own.
        /// </summary>
        private static bool Advance(Rig rig, StepInput input)
        {
            Channel channel = new Channel();
            // Asserting the package check here means a false result comes from the runner, not the
            // package.
            Assert.True(new FileValidator().check_PT_ready(input));
            input.Read_SystemInfo(channel, channel.Get_SystemInfo());
            ProgressReporter reporter = new ProgressReporter();
            reporter.setUIRelation(new ProgressBar(), new Label());
            return new StepRunner().Advance(channel, reporter, input);
        }

        /// <summary>
        /// The device's log, a word a write: the reporter's descriptors by their command (Transfer,
        /// Send, Prepare, Verify), every other write as address:length in hex.
        /// </summary>
        private static string Writes(Rig rig)
        {
            // The descriptor's first command byte indexes this array, so a third word starting
            // "03" prints as P.
            string[] commands = { "?", "T", "S", "P", "V" };
            // Formatting through uint drops the prefix and leading zeros: "0x00002000" with length
            // 256 prints as "2000:256".
            return string.Join(" ", rig.Log.Select(line => line.Split(' ')).Select(write => write[0] == "0x00001000"
                ? commands[int.Parse(write[2].Substring(0, 2), NumberStyles.HexNumber)]
                : uint.Parse(write[0].Substring(2), NumberStyles.HexNumber).ToString("X") + ":" + write[1]));
        }

        [Theory]
        [InlineData(0, "T 2000:256 2000:44 T 2000:4 8200000:300 8100000:300 S 2000:10 8400000:10")]
        [InlineData(1, "P 2000:10 3000:3 T 2000:256 2000:44 8100000:300 S 2000:4 V 2000:5 V 2000:6")]
        [InlineData(2, "T 2000:256 2000:44 8100000:300 S 2000:4")]
        [InlineData(4, "P 2000:10 3000:3 T 2000:256 2000:44 S 2000:4 8100000:300 V 2000:5 V 2000:6")]
        public void Advance_MakesTheWritesOfItsMode(int mode, string writes)
        {
            using (Rig rig = new Rig())
            {
                rig.Device();
                rig.Package("Mode=" + mode);

                Assert.True(Advance(rig, new StepInput()));

                Assert.Equal(writes, Writes(rig));
            }
        }

        [Fact]
        public void Advance_DeviceGone_FailsAndWritesNothing()
        {
            using (Rig rig = new Rig())
            {
                // No rig.Device() here, so the device is absent.
                rig.Package();
                StepInput input = new StepInput();

                Assert.False(Advance(rig, input));

                // An absent device must stop Advance before its first write.
                Assert.Empty(rig.Log);
            }
        }

        [Fact]
        public void Update_Country_WithoutAHeader_Fails()
        {
            using (Rig rig = new Rig())
            {
                rig.Package();
                File.Delete(rig.PackageFile("header.bin"));
                StepInput input = new StepInput();
                // The check still passes without header.bin, so the failure below belongs to
                // Update_Country.
                Assert.True(new FileValidator().check_PT_ready(input));

                Assert.False(new CountryUpdater().Update_Country(input, new DB_Country { Code = 1, Name = "Germany" }));
            }
        }
    }
}
