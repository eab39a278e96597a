using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Support;
using TalraLor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalraLor.Tests
{
    /// <summary>
    /// A device file and an update package in a temporary folder of their own, which the program
    /// is pointed at as TALRALOR_DEVICE and FileValidator.PackageFolder.
    /// </summary>
    internal sealed class Rig : IDisposable
    {
        public static readonly string[] DeviceLines =
        {
            "ModelNo=TL-100", "FwVersion=1.0.0", "PtMode=1", "isSW=0", "TargetKind=1", "Power=1", "LedSec=0",
        };

        public static readonly string[] PackageLines =
        {
            "ModelNo=TL-100", "FwVersion=1.2.0", "Mode=0", "Verify=1", "FactoryReset=1",
            "Title=Demo Update", "Message=Ready", "SubMessage=Version 1.2.0",
            "StartMessage=Updating", "StartSubMessage=Keep it plugged in",
            "MainAddress=0x08000000", "MainOffset=0x10", "MainDataAddress=0x08100000",
            "HeaderAddress=0x08200000", "HeaderOffset=4", "LoaderAddress=0x08300000",
            "LoaderOffset=0", "LoaderDataAddress=0x08400000",
        };

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "talralor-" + Guid.NewGuid().ToString("N"));

        public Rig()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Firmware"));
            FileValidator.PackageFolder = Path.Combine(Folder, "Firmware");
            Environment.SetEnvironmentVariable("TALRALOR_DEVICE", DevicePath);
            ErrorCodeHolder.ErrorCode = 0;
        }

        public string DevicePath
        {
            get { return Path.Combine(Folder, "device.txt"); }
        }

        public string[] Log
        {
            get { return File.Exists(DevicePath + ".log") ? File.ReadAllLines(DevicePath + ".log") : new string[0]; }
        }

        /// <summary>
        /// Attaches the device, its default lines changed by the given Key=Value lines.
        /// </summary>
        public void Device(params string[] changes)
        {
            File.WriteAllLines(DevicePath, Change(DeviceLines, changes));
        }

        /// <summary>
        /// Writes update.ini, changed by the given lines, and the section files of every mode.
        /// </summary>
        public void Package(params string[] changes)
        {
            File.WriteAllLines(PackageFile("update.ini"), Change(PackageLines, changes));
            File.WriteAllBytes(PackageFile("main.bin"), Bytes(300));
            File.WriteAllBytes(PackageFile("maindata.bin"), Bytes(0x200 + 300));
            File.WriteAllBytes(PackageFile("header.bin"), new byte[] { 0, 0, 0x11, 0x22 });
            File.WriteAllBytes(PackageFile("loader.bin"), Bytes(10));
            File.WriteAllBytes(PackageFile("loaderdata.bin"), Bytes(10));
            File.WriteAllBytes(PackageFile("extra.bin"), Bytes(5));
            File.WriteAllBytes(PackageFile("config.bin"), Bytes(6));
            File.WriteAllLines(PackageFile("country.txt"), new[] { "1;Germany", "2;France" });
        }

        public string PackageFile(string name)
        {
            return Path.Combine(Folder, "Firmware", name);
        }

        /// <summary>
        /// length bytes counting up from 0, wrapping at 251.
        /// </summary>
        public static byte[] Bytes(int length)
        {
            return Enumerable.Range(0, length).Select(i => (byte)(i % 251)).ToArray();
        }

        /// <summary>
        /// Opens the main window, as Program.Main does, and lets its polling thread handle the device.
        /// </summary>
        public static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Waits for one of the window's threads (m_thread1 polls, m_thread2 downloads) to end.
        /// </summary>
        public static void Join(MainForm form, string thread)
        {
            Thread running = (Thread)typeof(MainForm).GetField(thread, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(running.Join(30000), thread + " did not end");
            Application.DoEvents();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TALRALOR_DEVICE", null);
            Directory.Delete(Folder, true);
        }

        private static IEnumerable<string> Change(string[] lines, string[] changes)
        {
            Dictionary<string, string> changed = changes.ToDictionary(line => line.Split('=')[0]);
            return lines.Select(line => changed.TryGetValue(line.Split('=')[0], out string change) ? change : line);
        }
    }
}
