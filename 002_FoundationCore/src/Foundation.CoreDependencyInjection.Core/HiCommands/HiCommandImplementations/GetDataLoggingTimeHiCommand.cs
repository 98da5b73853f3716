/*
 * Holds two IBasicHearingAid instances for HiCommandBase plus a DataLoggingDto. The DTO is exposed
 * through the get-only property DataLoggignDto and assigned once in the constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetDataLoggingTimeHiCommand : HiCommandBase
    {
        public GetDataLoggingTimeHiCommand(IBasicHearingAid first, IBasicHearingAid second, DataLoggingDto dataLoggingDto) : base(first, second)
        {
            this.DataLoggignDto = dataLoggingDto;
        }

        public DataLoggingDto DataLoggignDto { get; }
    }
}
