/*
 * Chooses the target hearing aids for a ResetStoredDataLoggingDataHiCommand, which takes no other
 * argument. The last ForHearingAid or ForHearingSystem call decides the targets, and if neither is
 * called, both aids passed to the constructor are null.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class ResetStoredDataLoggingDataHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    public ResetStoredDataLoggingDataHiCommand Build() {
      return new ResetStoredDataLoggingDataHiCommand(_firstHearingAid, _secondHearingAid);
    }

    /// <summary>
    /// Nulls the second aid so a single target replaces an earlier pair.
    /// </summary>
    public ResetStoredDataLoggingDataHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public ResetStoredDataLoggingDataHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }
  }
}
