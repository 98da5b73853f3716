/*
 * Collects the target aids and a FitPacketDto, then creates a GetFitPacketHiCommand in Build.
 * Build returns it typed as IHiCommand, so callers that need the concrete type must cast it. The
 * setters chain in any order, and each one replaces its earlier value.
 */
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetFitPacketHiCommandBuilder
    {
        private FitPacketDto _fitPacketDto;
        
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public IHiCommand Build()
        {
            // A missing DTO is created and stored in the field, so every later Build without
            // WithFitPacketDto passes this same FitPacketDto object.
            if (this._fitPacketDto == null)
            {
                this._fitPacketDto = new FitPacketDto();
            }
            
            return new GetFitPacketHiCommand(
                this._firstHearingAid,
                this._secondHearingAid,
                this._fitPacketDto);
        }

        public GetFitPacketHiCommandBuilder WithFitPacketDto(FitPacketDto fitPacketDto)
        {
            this._fitPacketDto = fitPacketDto;
            return this;
        }
        
        /// <summary>
        /// Clears the second aid so that a left and right pair from an earlier ForHearingSystem
        /// call is replaced completely.
        /// </summary>
        public GetFitPacketHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetFitPacketHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
