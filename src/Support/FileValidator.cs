using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Support
{
    /// <summary>
    /// Checks the update package, the folder Firmware beside the program, and the device's mode.
    /// </summary>
    internal sealed class FileValidator
    {
        internal static string PackageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Firmware");

        /// <summary>
        /// Loads the package into sd and records each loaded file's checksum. False when update.ini,
        /// main.bin or maindata.bin is missing, or loader.bin is there without loaderdata.bin.
        /// </summary>
        public bool check_PT_ready(StepInput sd)
        {
            if (!Exists("update.ini") || !Exists("main.bin") || !Exists("maindata.bin")
                || (Exists("loader.bin") && !Exists("loaderdata.bin")))
            {
                return false;
            }
            string[] lines = Encoding.UTF8.GetString(Load(sd, "update.ini")).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            Dictionary<string, string> values = StepInput.ReadValues(lines);
            sd.PackageModelNo = StepInput.Text(values, "ModelNo");
            sd.PackageFwVersion = StepInput.Text(values, "FwVersion");
            sd.Mode = (int)StepInput.Number(values, "Mode");
            sd.VerifyEnabled = StepInput.Number(values, "Verify") == 1;
            sd.FactoryResetOffered = StepInput.Number(values, "FactoryReset") == 1;
            sd.title = StepInput.Text(values, "Title");
            sd.mainMessage = StepInput.Text(values, "Message");
            sd.subMessage = StepInput.Text(values, "SubMessage");
            sd.startMessage = StepInput.Text(values, "StartMessage");
            sd.startSubMessage = StepInput.Text(values, "StartSubMessage");
            sd.MainAddress = StepInput.Number(values, "MainAddress");
            sd.MainOffset = StepInput.Number(values, "MainOffset");
            sd.MainDataAddress = StepInput.Number(values, "MainDataAddress");
            sd.HeaderAddress = StepInput.Number(values, "HeaderAddress");
            sd.HeaderOffset = StepInput.Number(values, "HeaderOffset");
            sd.LoaderAddress = StepInput.Number(values, "LoaderAddress");
            sd.LoaderOffset = StepInput.Number(values, "LoaderOffset");
            sd.LoaderDataAddress = StepInput.Number(values, "LoaderDataAddress");
            sd.MainImage = Load(sd, "main.bin");
            sd.MainData = Load(sd, "maindata.bin");
            sd.HeaderImage = Load(sd, "header.bin");
            sd.LoaderImage = Load(sd, "loader.bin");
            sd.LoaderData = Load(sd, "loaderdata.bin");
            sd.ExtraImage = Load(sd, "extra.bin");
            sd.ConfigImage = Load(sd, "config.bin");
            sd.countrySelect = Exists("country.txt");
            return true;
        }

        public bool is_system_PT_mode(StepInput sd)
        {
            return sd.PtMode == 1;
        }

        /// <summary>
        /// True when every loaded package file still has its recorded checksum on disk.
        /// </summary>
        public bool check_Download_Result(StepInput sd)
        {
            foreach (KeyValuePair<string, uint> loaded in sd.Checksums)
            {
                if (!File.Exists(loaded.Key) || ValueCodec.Checksum(File.ReadAllBytes(loaded.Key)) != loaded.Value)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Exists(string name)
        {
            return File.Exists(Path.Combine(PackageFolder, name));
        }

        /// <summary>
        /// The file's bytes, its checksum recorded in sd; null when it is not there.
        /// </summary>
        private static byte[] Load(StepInput sd, string name)
        {
            string path = Path.Combine(PackageFolder, name);
            if (!File.Exists(path))
            {
                return null;
            }
            byte[] data = File.ReadAllBytes(path);
            sd.Checksums[path] = ValueCodec.Checksum(data);
            return data;
        }
    }
}
