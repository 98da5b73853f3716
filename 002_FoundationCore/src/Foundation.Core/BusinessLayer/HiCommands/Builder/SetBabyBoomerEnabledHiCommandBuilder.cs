/*
 * Builds a SetBabyBoomerEnabledHiCommand from target hearing aids and a BabyBoomerMode, which can
 * be given either as the enum or as its integer value. Build passes the current fields; with no
 * mode set, the field holds the enum's zero value.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetBabyBoomerEnabledHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private BabyBoomerMode _babyBoomerMode;

    public SetBabyBoomerEnabledHiCommand Build() {
      return new SetBabyBoomerEnabledHiCommand(_firstHearingAid, _secondHearingAid, _babyBoomerMode);
    }

    public SetBabyBoomerEnabledHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetBabyBoomerEnabledHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    /// <summary>
    /// The cast accepts any int, including values that match no named member: 1 becomes
    /// (BabyBoomerMode)1, and an undefined number is stored as is.
    /// </summary>
    public SetBabyBoomerEnabledHiCommandBuilder WithBabyBoomerEnableValue(int babyBoomerEnable) {
      _babyBoomerMode = (BabyBoomerMode) babyBoomerEnable;
      return this;
    }

    public SetBabyBoomerEnabledHiCommandBuilder WithBabyBoomerEnableValue(BabyBoomerMode babyBoomerMode) {
      _babyBoomerMode = babyBoomerMode;
      return this;
    }
  }
}
