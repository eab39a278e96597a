using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Support;
using Xunit;

namespace TalraLor.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void Start_OpensTheWindowAndPollsTheLinkUntilADeviceAppears()
        {
            using (Rig rig = new Rig())
            {
                MainForm form = Rig.Open();
                // The absent device is polled for over a second and the label must still read "no
                // function".
                Thread.Sleep(1200);
                Assert.Equal("no function", Rig.Find<Label>(form, "lblAction").Text);

                rig.Device();
                // No package was written, so the checks stop at 517, as for a missing update.ini.
                Rig.Join(form, "m_thread1");

                Assert.Equal(StringResources.Get(517), Rig.Find<Label>(form, "lblAction").Text);
            }
        }

        [Fact]
        public void DeviceAppears_ChecksPass_ShowsThePackageAndEnablesBothButtons()
        {
            using (Rig rig = new Rig())
            {
                rig.Device();
                rig.Package();
                MainForm form = Rig.Open();
                Rig.Join(form, "m_thread1");

                Assert.Equal(ReadyMessageProvider.GetText(), Rig.Find<Label>(form, "lblAction").Text);
                Assert.Equal("Ready", Rig.Find<Label>(form, "lblMsg").Text);
                Assert.Equal("Version 1.2.0", Rig.Find<Label>(form, "lblVersion").Text);
                Assert.Equal("Demo Update", form.Text);
                Assert.True(Rig.Find<Button>(form, "btnExit").Enabled);
                Assert.True(Rig.Find<Button>(form, "btnUpdate").Enabled);
                CheckBox reset = Rig.Find<CheckBox>(form, "chbFactoryReset");
                Assert.True(reset.Visible && reset.Enabled);
                Assert.Equal(StringResources.Get(367), reset.Text);
            }
        }

        /// <summary>
        /// deviceChange replaces one default device line, removedFile is deleted from the package,
        /// errorBefore seeds ErrorCodeHolder, and id and errorAfter are the expected message and
        /// error code. A firmware equal to the package's gives 592, as an unparsable one does. An
        /// error code of 5 set before PtMode=0 stays 5, where 0 becomes 2.
        /// </summary>
        [Theory]
        [InlineData(null, "update.ini", 0, 517, 1)]
        [InlineData(null, "loaderdata.bin", 0, 517, 1)]
        [InlineData("PtMode=0", null, 0, 542, 2)]
        [InlineData("PtMode=0", null, 5, 542, 5)]
        [InlineData("ModelNo=TL-200", null, 0, 567, 0)]
        [InlineData("FwVersion=1.2.0", null, 0, 592, 0)]
        [InlineData("FwVersion=new", null, 0, 592, 0)]
        [InlineData("Power=0", null, 0, 617, 0)]
        [InlineData("isSW=1", null, 0, 642, 0)]
        public void FailedCheck_ShowsItsIdInRedAndLeavesBothButtonsDisabled(string deviceChange, string removedFile, int errorBefore, int id, int errorAfter)
        {
            using (Rig rig = new Rig())
            {
                rig.Device(deviceChange == null ? new string[0] : new[] { deviceChange });
                rig.Package();
                if (removedFile != null)
                {
                    File.Delete(rig.PackageFile(removedFile));
                }
                // ErrorCodeHolder is static, so this value is what the form's checks start from.
                ErrorCodeHolder.ErrorCode = errorBefore;
                MainForm form = Rig.Open();
                Rig.Join(form, "m_thread1");

                Label action = Rig.Find<Label>(form, "lblAction");
                Assert.Equal(StringResources.Get(id), action.Text);
                Assert.Equal(Color.Red, action.ForeColor);
                Assert.False(Rig.Find<Button>(form, "btnExit").Enabled);
                Assert.False(Rig.Find<Button>(form, "btnUpdate").Enabled);
                Assert.Equal(errorAfter, ErrorCodeHolder.ErrorCode);
            }
        }

        [Fact]
        public void Update_ChosenCountryIsWrittenAndTheWindowEndsGreen()
        {
            using (Rig rig = new Rig())
            {
                // TargetKind 2 and Mode 1 choose the layout whose log lines are checked below.
                rig.Device("TargetKind=2");
                rig.Package("Mode=1");
                MainForm form = Rig.Open();
                Rig.Join(form, "m_thread1");
                Rig.Find<CheckBox>(form, "chbFactoryReset").Checked = true;
                Button exit = Rig.Find<Button>(form, "btnExit");

                // Closing the list enables the window again; OK with no country chosen does nothing.
                exit.PerformClick();
                // Single also proves exactly one list window is open.
                Application.OpenForms.OfType<SelectForm>().Single().Close();
                Assert.True(form.Enabled);
                exit.PerformClick();
                SelectForm select = Application.OpenForms.OfType<SelectForm>().Single();
                Assert.False(form.Enabled);
                Rig.Find<Button>(select, "btnOK").PerformClick();
                Assert.True(select.Visible);
                Assert.Empty(rig.Log);

                // Index 1 is France, code 2. header.bin is 00 00 11 22, and France's 2 and the
                // reset flag 1 fill its first two bytes.
                Rig.Find<ListBox>(select, "listCountry").SelectedIndex = 1;
                Rig.Find<Button>(select, "btnOK").PerformClick();
                Rig.Join(form, "m_thread2");

                Label action = Rig.Find<Label>(form, "lblAction");
                Assert.Equal(UpdateSucceededMessageProvider.GetText(), action.Text);
                Assert.Equal(Color.Green, action.ForeColor);
                Assert.True(form.Enabled);
                // The header with France's code and the reset flag, and the main data from 0x200 for TargetKind 2.
                Assert.Contains("0x00002000 4 02011122", rig.Log);
                // maindata.bin has 0x200 + 300 bytes; only the 300 after the first 0x200 are
                // expected at MainDataAddress.
                string mainData = BitConverter.ToString(Rig.Bytes(0x200 + 300), 0x200, 300).Replace("-", "");
                Assert.Contains("0x08100000 300 " + mainData, rig.Log);
            }
        }

        [Fact]
        public void Update_PackageFileChangedSinceTheChecks_EndsRed()
        {
            using (Rig rig = new Rig())
            {
                rig.Device();
                rig.Package();
                MainForm form = Rig.Open();
                Rig.Join(form, "m_thread1");
                // extra.bin goes from 5 to 6 bytes after the checks have passed.
                File.WriteAllBytes(rig.PackageFile("extra.bin"), Rig.Bytes(6));

                // Called directly, as SelectForm's OK button would, skipping the list.
                form.return_selDbForm(new DB_Country { Code = 1, Name = "Germany" });
                Rig.Join(form, "m_thread2");

                Label action = Rig.Find<Label>(form, "lblAction");
                Assert.Equal(StringResources.Get(711), action.Text);
                Assert.Equal(Color.Red, action.ForeColor);
            }
        }

        [Fact]
        public void Update_PowerGoneBeforeTheDownload_EndsRedAndWritesNothing()
        {
            using (Rig rig = new Rig())
            {
                rig.Device();
                rig.Package();
                MainForm form = Rig.Open();
                Rig.Join(form, "m_thread1");
                // Power goes off only after the checks passed, so the update itself must catch it
                // before writing.
                rig.Device("Power=0");

                form.return_selDbForm(new DB_Country { Code = 1, Name = "Germany" });
                Rig.Join(form, "m_thread2");

                Assert.Equal(StringResources.Get(686), Rig.Find<Label>(form, "lblAction").Text);
                Assert.Empty(rig.Log);
            }
        }

        [Fact]
        public void Update_WithoutACountryList_ExitStartsTheDownload()
        {
            using (Rig rig = new Rig())
            {
                rig.Device();
                rig.Package();
                // Without country.txt, Exit starts the download instead of opening SelectForm.
                File.Delete(rig.PackageFile("country.txt"));
                MainForm form = Rig.Open();
                Rig.Join(form, "m_thread1");

                Rig.Find<Button>(form, "btnExit").PerformClick();
                Rig.Join(form, "m_thread2");

                Assert.Equal(UpdateSucceededMessageProvider.GetText(), Rig.Find<Label>(form, "lblAction").Text);
                Assert.NotEmpty(rig.Log);
            }
        }

        [Fact]
        public void Closing_EndsTheProcess()
        {
            using (Rig rig = new Rig())
            {
                // No device, so the polling thread runs on: only closing the window can end the process.
                ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalraLor.Tests.exe"));
                start.UseShellExecute = false;
                start.EnvironmentVariables["TALRALOR_DEVICE"] = rig.DevicePath;
                using (Process process = Process.Start(start))
                {
                    // On timeout the child is killed, so it does not outlive the test.
                    bool ended = process.WaitForExit(30000);
                    if (!ended)
                    {
                        process.Kill();
                    }
                    Assert.True(ended);
                    // Exit code 0 means the process ended normally.
                    Assert.Equal(0, process.ExitCode);
                }
            }
        }
    }
}
