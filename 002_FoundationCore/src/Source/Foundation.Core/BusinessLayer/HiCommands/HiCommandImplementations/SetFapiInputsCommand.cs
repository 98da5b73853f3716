/*
 * Carries a list of FapiMigrationDto entries for the aids. The constructor keeps the very list
 * object passed in, so later changes the caller makes to that list show through the command.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetFapiInputsCommand : HiCommandBase
    {
        #region Constructors

        public SetFapiInputsCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            List<FapiMigrationDto> fapiMigrationDto)
            : base(first, second)
        {
            FapiMigrationDto = fapiMigrationDto;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Settable, so the whole list can also be replaced.
        /// </summary>
        public List<FapiMigrationDto> FapiMigrationDto { get; set; }

        #endregion
    }
}
