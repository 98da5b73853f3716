using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetProgramSpecificInformationHiCommand : HiCommandBase
    {
        public GetProgramSpecificInformationHiCommand(IBasicHearingAid first, IBasicHearingAid second, Configuration configFileDto) : base(first, second)
        {
            ConfigFileDto = configFileDto;
        }

        public Configuration ConfigFileDto { get; set; }
    }
}
