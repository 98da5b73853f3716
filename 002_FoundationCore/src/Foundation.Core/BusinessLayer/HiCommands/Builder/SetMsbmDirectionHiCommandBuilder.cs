/*
 * Builds a SetMsbmDirectionHiCommand from target hearing aids and an integer direction.
 * WithDirection stores the int without a range check, so any value, including a negative one,
 * reaches the command constructor; if it is never set, it is 0.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetMsbmDirectionHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private int _direction;

    public SetMsbmDirectionHiCommand Build() {
      return new SetMsbmDirectionHiCommand(_firstHearingAid, _secondHearingAid, _direction);
    }

    public SetMsbmDirectionHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// Overwrites both slots from the system's Left and Right, replacing any single aid set before.
    /// </summary>
    public SetMsbmDirectionHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetMsbmDirectionHiCommandBuilder WithDirection(int direction) {
      _direction = direction;
      return this;
    }
  }
}
