/*
 * Carries two IBasicHearingAid instances for HiCommandBase and a List of FapiMigrationDto. The
 * list reference is stored as given, not copied here, and its property stays settable after
 * construction.
 */
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFapiInputsCommand : HiCommandBase
    {
        public GetFapiInputsCommand(IBasicHearingAid first, IBasicHearingAid second, List<FapiMigrationDto> fapiMigrationDto) : base(first, second)
        {
            FapiMigrationDto = fapiMigrationDto;
        }

        public List<FapiMigrationDto> FapiMigrationDto { get; set; }
    }
}
