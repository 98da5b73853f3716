/*
 * Builds a SetCbfsEnableHiCommand for one hearing aid or a left/right pair with an on/off flag.
 * Enable and Disable set the flag to true or false; if neither is called, it stays false, so the
 * command is built disabled by default.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetCbfsEnableHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private bool _enabledState;

    public SetCbfsEnableHiCommand Build() {
      return new SetCbfsEnableHiCommand(_firstHearingAid, _secondHearingAid, _enabledState);
    }

    public SetCbfsEnableHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// A null system throws when Left is read, before either slot changes.
    /// </summary>
    public SetCbfsEnableHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCbfsEnableHiCommandBuilder Enable() {
      _enabledState = true;
      return this;
    }

    public SetCbfsEnableHiCommandBuilder Disable() {
      _enabledState = false;
      return this;
    }
  }
}
