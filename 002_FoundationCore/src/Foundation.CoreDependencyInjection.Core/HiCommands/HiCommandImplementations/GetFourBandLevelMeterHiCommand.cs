/*
 * Carries two IBasicHearingAid instances, which go to HiCommandBase, and a FourBandLevelMeter
 * object. The meter is stored as given, null included, and can be replaced later through its
 * public setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFourBandLevelMeterHiCommand : HiCommandBase
    {
        public GetFourBandLevelMeterHiCommand(IBasicHearingAid first, IBasicHearingAid second, FourBandLevelMeter fourBandLevelMeter) : base(first, second)
        {
            FourBandLevelMeter = fourBandLevelMeter;
        }

        public FourBandLevelMeter FourBandLevelMeter { get; set; }
    }
}
