/*
 * Holds a SettingsChanged flag next to the side-sorted aids. The flag is initialised from the
 * constructor argument and, because it has a public setter, any holder of the command can change
 * it later.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetDigitalAssistantSettingsChangedHiCommand : HiCommandBase
    {
        #region Constructors

        public SetDigitalAssistantSettingsChangedHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            bool settingsChanged)
            : base(first, second)
        {
            SettingsChanged = settingsChanged;
        }

        #endregion

        #region Interface

        public bool SettingsChanged { get; set; }

        #endregion
    }
}
