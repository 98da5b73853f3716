/*
 * Pairs an ear side with a FourBandLevelMeter instance. The instance has a public setter, so it
 * can be replaced after the command is created.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetFourBandLevelMeterHiCommand : HiCommandBase
    {
        public FourBandLevelMeter FourBandLevelMeter { get; set; }

        public GetFourBandLevelMeterHiCommand(EnumEarSide earSide, FourBandLevelMeter fourBandLevelMeter) : base(earSide)
        {
            FourBandLevelMeter = fourBandLevelMeter;
        }
    }
}
