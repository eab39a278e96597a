using System;

namespace Support
{
    internal sealed class VersionChecker
    {
        /// <summary>
        /// True when the package's firmware version is newer than the device's; false when either
        /// does not parse.
        /// </summary>
        public bool check_PT_FwVersion(StepInput sd)
        {
            Version package;
            Version device;
            return Version.TryParse(sd.PackageFwVersion, out package)
                && Version.TryParse(sd.FwVersion, out device)
                && package > device;
        }
    }
}
