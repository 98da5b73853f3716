/*
 * Builds a SetDigitalAssistantSettingsChangedHiCommand from target hearing aids and a changed
 * flag. SettingsHaveChanged sets the flag true and SettingsHaveNotChanged sets it false, with the
 * later call winning; if neither is called, it stays false. The aid setters overwrite each other
 * the same way, and Build leaves all fields in place for reuse.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetDigitalAssistantSettingsChangedHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private bool _settingsChanged;

    public SetDigitalAssistantSettingsChangedHiCommand Build() {
      return new SetDigitalAssistantSettingsChangedHiCommand(_firstHearingAid, _secondHearingAid, _settingsChanged);
    }

    /// <summary>
    /// Drops any second aid so only this one is targeted.
    /// </summary>
    public SetDigitalAssistantSettingsChangedHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetDigitalAssistantSettingsChangedHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetDigitalAssistantSettingsChangedHiCommandBuilder SettingsHaveChanged() {
      _settingsChanged = true;
      return this;
    }

    public SetDigitalAssistantSettingsChangedHiCommandBuilder SettingsHaveNotChanged() {
      _settingsChanged = false;
      return this;
    }
  }
}
