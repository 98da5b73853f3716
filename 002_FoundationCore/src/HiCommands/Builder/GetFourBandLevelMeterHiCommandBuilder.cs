/*
 * Gathers the target aids and a FourBandLevelMeter, then passes them to a new
 * GetFourBandLevelMeterHiCommand in Build. Each setter returns the builder and replaces the value
 * set before it. Because nothing is cleared after Build, building again passes the same aids and
 * meter object.
 */
using Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetFourBandLevelMeterHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private FourBandLevelMeter _fourBandLevelMeter;
        
        public GetFourBandLevelMeterHiCommand Build()
        {
            // The fallback meter is stored in the field, so the first Build creates it and later
            // Builds without WithFourBandLevelMeter reuse that same instance.
            this._fourBandLevelMeter = this._fourBandLevelMeter ?? new FourBandLevelMeter();

            return new GetFourBandLevelMeterHiCommand(this._firstHearingAid, this._secondHearingAid, this._fourBandLevelMeter);
        }

        public GetFourBandLevelMeterHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        /// <summary>
        /// Copies Left and Right without checks, so a null hearingSystem throws
        /// NullReferenceException and a missing side is passed on as null.
        /// </summary>
        public GetFourBandLevelMeterHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
        
        public GetFourBandLevelMeterHiCommandBuilder WithFourBandLevelMeter(FourBandLevelMeter fourBandLevelMeter)
        {
            this._fourBandLevelMeter = fourBandLevelMeter;
            return this;
        }
    }
}
