/*
 * Chooses the aids an RfOffHiCommand is built for, with no other parameter. ForHearingAid leaves
 * the second aid null, ForHearingSystem fills both slots, and a later call overrides an earlier
 * one.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class RfOffHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    public RfOffHiCommand Build() {
      return new RfOffHiCommand(_firstHearingAid, _secondHearingAid);
    }

    public RfOffHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// A null hearing system throws when Left is read.
    /// </summary>
    public RfOffHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }
  }
}
