/*
 * Bundles two IBasicHearingAid instances, handed to HiCommandBase, with a Configuration object.
 * The configuration is stored as given, without a null check, and callers can later swap it
 * through the public setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetProgramSpecificInformationHiCommand : HiCommandBase
    {
        public GetProgramSpecificInformationHiCommand(IBasicHearingAid first, IBasicHearingAid second, DataStructures.Configuration.Configuration configFileDto) : base(first, second)
        {
            ConfigFileDto = configFileDto;
        }

        public DataStructures.Configuration.Configuration ConfigFileDto { get; set; }
    }
}
