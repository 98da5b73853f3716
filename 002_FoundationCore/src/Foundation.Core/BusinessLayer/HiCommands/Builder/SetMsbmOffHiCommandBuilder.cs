/*
 * Chooses the target hearing aids for a SetMsbmOffHiCommand and hands them to its constructor on
 * Build, with no further parameter. The last targeting call decides the aids; without one, both
 * are null.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetMsbmOffHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    public SetMsbmOffHiCommand Build() {
      return new SetMsbmOffHiCommand(_firstHearingAid, _secondHearingAid);
    }

    /// <summary>
    /// Nulls the second slot so an earlier pair is not kept.
    /// </summary>
    public SetMsbmOffHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetMsbmOffHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }
  }
}
