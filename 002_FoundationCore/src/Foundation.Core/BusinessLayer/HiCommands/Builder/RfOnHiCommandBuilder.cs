/*
 * Chooses the aids an RfOnHiCommand targets and passes them to its constructor on Build. Each
 * Build call creates a new command from the current fields, so one builder can produce several
 * commands.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class RfOnHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    public RfOnHiCommand Build() {
      return new RfOnHiCommand(_firstHearingAid, _secondHearingAid);
    }

    /// <summary>
    /// Clears the second slot so an earlier pair does not carry over into a single-aid command.
    /// </summary>
    public RfOnHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public RfOnHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }
  }
}
