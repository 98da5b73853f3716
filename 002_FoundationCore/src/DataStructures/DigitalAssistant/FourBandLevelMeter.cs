namespace Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant
{
    using System.Collections.Generic;

    /// <summary>
    /// The level amount for each BandFrequency of four bands
    /// </summary>
    public class FourBandLevelMeter
    {
        public IDictionary<FourBandLevel, int> FourBandLevels { get; set; }

        public FourBandLevelMeter()
        {
            // Starts empty, with no zero entry per band, so a key must be checked before it is
            // read.
            FourBandLevels = new Dictionary<FourBandLevel, int>();
        }
    }
}
