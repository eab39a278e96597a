using System.Windows.Forms;

namespace Support
{
    internal sealed class FirmwareUpdater
    {
        /// <summary>
        /// Reads the device again and tells whether its power is present. Also sets whether the
        /// factory-reset checkbox shows and is enabled, as the package offers it, and its text.
        /// </summary>
        public bool check_PT_PowerPresence(Channel channel, StepInput sd, CheckBox chb)
        {
            sd.showFactoryReset = sd.FactoryResetOffered;
            sd.factoryResetEnabled = sd.FactoryResetOffered;
            sd.factoryResetText = StringResources.Get(367);
            return StepInput.Number(StepInput.ReadValues(channel.Get_SystemInfo()), "Power") == 1;
        }
    }
}
