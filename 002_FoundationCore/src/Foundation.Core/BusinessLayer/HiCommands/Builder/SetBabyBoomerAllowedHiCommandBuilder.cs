/*
 * Builds a SetBabyBoomerAllowedHiCommand from target hearing aids and one boolean, collected
 * through chained setters that each return this builder. Build reads the fields at call time and
 * does not reset them; the flag is false unless WithBabyBoomerAllowedValue sets it.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetBabyBoomerAllowedHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private bool _babyBoomerAllow;

    public SetBabyBoomerAllowedHiCommand Build() {
      return new SetBabyBoomerAllowedHiCommand(_firstHearingAid, _secondHearingAid, _babyBoomerAllow);
    }

    public SetBabyBoomerAllowedHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// Assigns Left to the first slot and Right to the second, replacing any single aid set before.
    /// </summary>
    public SetBabyBoomerAllowedHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetBabyBoomerAllowedHiCommandBuilder WithBabyBoomerAllowedValue(bool babyBoomerAllow) {
      _babyBoomerAllow = babyBoomerAllow;
      return this;
    }
  }
}
