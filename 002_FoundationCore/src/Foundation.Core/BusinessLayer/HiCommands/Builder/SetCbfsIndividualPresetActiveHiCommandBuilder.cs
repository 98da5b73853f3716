/*
 * Builds a SetCbfsIndividualPresetActiveHiCommand from target hearing aids and an active flag.
 * Enable sets the flag true and Disable sets it false; the last call before Build decides, and the
 * flag defaults to false when neither runs. Build does not clear the fields, so the builder can
 * issue further commands.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {

  public class SetCbfsIndividualPresetActiveHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private bool _enabledState;

    public SetCbfsIndividualPresetActiveHiCommand Build() {
      return new SetCbfsIndividualPresetActiveHiCommand(_firstHearingAid, _secondHearingAid, _enabledState);
    }

    public SetCbfsIndividualPresetActiveHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// Left goes to the first slot and Right to the second.
    /// </summary>
    public SetCbfsIndividualPresetActiveHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCbfsIndividualPresetActiveHiCommandBuilder Enable() {
      _enabledState = true;
      return this;
    }

    public SetCbfsIndividualPresetActiveHiCommandBuilder Disable() {
      _enabledState = false;
      return this;
    }
  }
}
