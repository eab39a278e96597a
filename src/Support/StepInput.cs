using System;
using System.Collections.Generic;
using System.Globalization;

namespace Support
{
    /// <summary>
    /// What the device reports of itself (Read_SystemInfo) and the update package that
    /// FileValidator.check_PT_ready loads; StepRunner runs the update from it.
    /// </summary>
    internal sealed class StepInput
    {
        public string[] systemInfo;

        // The device.
        public string ModelNo;
        public string FwVersion;
        public int PtMode;
        public int isSW;
        public uint TargetKind;

        // The package: update.ini.
        public string PackageModelNo;
        public string PackageFwVersion;
        public int Mode;
        public bool VerifyEnabled;
        public bool FactoryResetOffered;
        public string title;
        public string mainMessage;
        public string subMessage;
        public string startMessage;
        public string startSubMessage;
        public uint MainAddress;
        public uint MainOffset;
        public uint MainDataAddress;
        public uint HeaderAddress;
        public uint HeaderOffset;
        public uint LoaderAddress;
        public uint LoaderOffset;
        public uint LoaderDataAddress;

        // The package: section files (null when the file is not there) and country.txt.
        public byte[] MainImage;
        public byte[] MainData;
        public byte[] HeaderImage;
        public byte[] LoaderImage;
        public byte[] LoaderData;
        public byte[] ExtraImage;
        public byte[] ConfigImage;
        public bool countrySelect;

        /// <summary>
        /// Each loaded package file's path and its checksum when it was loaded.
        /// </summary>
        public Dictionary<string, uint> Checksums = new Dictionary<string, uint>();

        // The factory-reset checkbox.
        public bool showFactoryReset;
        public bool factoryReset;
        public bool factoryResetEnabled;
        public string factoryResetText;

        public bool MainEnabled { get { return MainImage != null; } }
        public int MainSize { get { return SizeOf(MainImage); } }
        public uint MainCount { get { return PacketsIn(MainImage); } }
        public bool HeaderEnabled { get { return HeaderImage != null; } }
        public int HeaderSize { get { return SizeOf(HeaderImage); } }
        public uint HeaderCount { get { return PacketsIn(HeaderImage); } }
        public bool LoaderEnabled { get { return LoaderImage != null; } }
        public int LoaderSize { get { return SizeOf(LoaderImage); } }
        public uint LoaderCount { get { return PacketsIn(LoaderImage); } }
        public bool ExtraEnabled { get { return ExtraImage != null; } }
        public int ExtraSize { get { return SizeOf(ExtraImage); } }
        public uint ExtraCount { get { return PacketsIn(ExtraImage); } }
        public bool ConfigEnabled { get { return ConfigImage != null; } }
        public int ConfigSize { get { return SizeOf(ConfigImage); } }
        public uint ConfigCount { get { return PacketsIn(ConfigImage); } }

        /// <summary>
        /// Takes the device's Key=Value lines; true when the device runs software (isSW not 0).
        /// </summary>
        public bool Read_SystemInfo(Channel channel, string[] info)
        {
            Dictionary<string, string> values = ReadValues(info);
            ModelNo = Text(values, "ModelNo");
            FwVersion = Text(values, "FwVersion");
            PtMode = (int)Number(values, "PtMode");
            isSW = (int)Number(values, "isSW");
            TargetKind = Number(values, "TargetKind");
            return isSW != 0;
        }

        internal static Dictionary<string, string> ReadValues(IEnumerable<string> lines)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }
            return values;
        }

        /// <summary>
        /// The value of key, or "" when it is not there.
        /// </summary>
        internal static string Text(Dictionary<string, string> values, string key)
        {
            string text;
            return values.TryGetValue(key, out text) ? text : "";
        }

        /// <summary>
        /// The number under key, in hex after "0x"; 0 when it is not there or does not parse.
        /// </summary>
        internal static uint Number(Dictionary<string, string> values, string key)
        {
            string text = Text(values, key);
            uint number;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                uint.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number);
            }
            else
            {
                uint.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number);
            }
            return number;
        }

        private static int SizeOf(byte[] image)
        {
            return image == null ? 0 : image.Length;
        }

        /// <summary>
        /// The number of packets that ProgressReporter sends, the last one perhaps shorter.
        /// </summary>
        private static uint PacketsIn(byte[] image)
        {
            return (uint)((SizeOf(image) + ProgressReporter.PacketSize - 1) / ProgressReporter.PacketSize);
        }
    }
}
