/*
 * Chooses the target hearing aids for a ResetStoredFitPacketDataHiCommand, which receives nothing
 * else. Both setters overwrite the first aid, so the last one called wins, and Build never checks
 * that a target was set.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class ResetStoredFitPacketDataHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    public ResetStoredFitPacketDataHiCommand Build() {
      return new ResetStoredFitPacketDataHiCommand(_firstHearingAid, _secondHearingAid);
    }

    public ResetStoredFitPacketDataHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// Left becomes the first aid and Right the second, in that fixed order.
    /// </summary>
    public ResetStoredFitPacketDataHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }
  }
}
