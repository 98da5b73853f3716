/*
 * Gathers one or two target aids and a DataLoggingDto, then creates a GetDataLoggingHiCommand from
 * them in Build. The DTO can be set before or after the target, and a later call replaces an
 * earlier one. Values stay in the builder after Build, so building again reuses them.
 */
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetDataLoggingHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private DataLoggingDto _dataLoggingDto;


        public GetDataLoggingHiCommand Build()
        {
            // A missing DTO is created here and stored in the field, so repeated Build calls
            // without WithDataLoggingDto pass the same DataLoggingDto instance.
            if (this._dataLoggingDto == null)
            {
                this._dataLoggingDto = new DataLoggingDto();
            }

            return new GetDataLoggingHiCommand(this._firstHearingAid, this._secondHearingAid, this._dataLoggingDto);
        }

        public GetDataLoggingHiCommandBuilder WithDataLoggingDto(DataLoggingDto dataLoggingDto)
        {
            this._dataLoggingDto = dataLoggingDto;
            return this;
        }

        /// <summary>
        /// Sets the second aid to null so that a two-aid target from ForHearingSystem is fully
        /// replaced.
        /// </summary>
        public GetDataLoggingHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetDataLoggingHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
