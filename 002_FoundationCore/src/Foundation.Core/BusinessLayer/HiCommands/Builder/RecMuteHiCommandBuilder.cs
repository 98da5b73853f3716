/*
 * Builds a RecMuteHiCommand from a target aid or aid pair plus a mute flag set through chained
 * calls. Build reads whatever the fields hold at that moment, and the flag stays false if
 * WithRecMuteValue is never called.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class RecMuteHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private bool _recMuteValue;

    public RecMuteHiCommand Build() {
      return new RecMuteHiCommand(_firstHearingAid, _secondHearingAid, _recMuteValue);
    }

    public RecMuteHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    /// <summary>
    /// Takes Left as the first aid and Right as the second; a null system throws when Left is read.
    /// </summary>
    public RecMuteHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public RecMuteHiCommandBuilder WithRecMuteValue(bool recMuteValue) {
      _recMuteValue = recMuteValue;
      return this;
    }
  }
}
