namespace Support
{
    internal sealed class CountryUpdater
    {
        /// <summary>
        /// True when the device's model is the one the package is for.
        /// </summary>
        public bool check_ModelNo_Match(StepInput sd, DB_Country db)
        {
            return sd.ModelNo == sd.PackageModelNo;
        }

        /// <summary>
        /// Puts the chosen country's code into header byte 0 and the factory-reset choice into
        /// byte 1. False when the header is missing or shorter than 2 bytes, or no country is chosen.
        /// </summary>
        public bool Update_Country(StepInput sd, DB_Country db)
        {
            if (sd.HeaderImage == null || sd.HeaderImage.Length < 2 || db.Name == null)
            {
                return false;
            }
            sd.HeaderImage[0] = (byte)db.Code;
            sd.HeaderImage[1] = (byte)(sd.factoryReset ? 1 : 0);
            return true;
        }
    }
}
