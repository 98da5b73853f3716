/*
 * Holds two IBasicHearingAid instances for HiCommandBase and a DataLoggingDto. The DTO is stored
 * as passed, without a null check, in a property that only the constructor can set.
 */
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetDataLoggingInformationHiCommand : HiCommandBase
    {
        public GetDataLoggingInformationHiCommand(IBasicHearingAid first, IBasicHearingAid second, DataLoggingDto dataLoggingDto) : base(first, second)
        {
            this.DataLoggingDto = dataLoggingDto;
        }

        public DataLoggingDto DataLoggingDto { get; }
    }
}
