/*
 * Gathers the target aids and a ClassBasedFrequencyOffsetDto, then passes them to a new
 * GetCbfsGainOffsetHiCommand in Build. Each setter returns the builder for chaining and replaces
 * the value set before it. The stored values are not cleared by Build, so repeating Build without
 * changes passes the same aids and DTO again.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetCbfsGainOffsetHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;
        
        public GetCbfsGainOffsetHiCommand Build()
        {
            // Putting the fallback into the field means the first Build creates the default and
            // every later Build without WithClassBasedFrequencyOffsetDto reuses it.
            this._classBasedFrequencyOffsetDto = this._classBasedFrequencyOffsetDto ?? new ClassBasedFrequencyOffsetDto();

            return new GetCbfsGainOffsetHiCommand(this._firstHearingAid, this._secondHearingAid, this._classBasedFrequencyOffsetDto);
        }

        public GetCbfsGainOffsetHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        /// <summary>
        /// Takes Left and Right as they are, so a null hearingSystem throws NullReferenceException,
        /// while a missing side simply passes through as null.
        /// </summary>
        public GetCbfsGainOffsetHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
        
        public GetCbfsGainOffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto)
        {
            this._classBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
            return this;
        }
    }
}
