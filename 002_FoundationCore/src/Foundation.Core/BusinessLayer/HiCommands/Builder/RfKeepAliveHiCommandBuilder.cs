/*
 * Gathers target hearing aids and an RfKeepAlive value, then creates an RfKeepAliveHiCommand from
 * them on Build. Setters change this one builder and return it for chaining; without
 * WithRfKeepAliveValue, the command gets that type's default value.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class RfKeepAliveHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private RfKeepAlive _rfKeepAliveValue;

    public RfKeepAliveHiCommand Build() {
      return new RfKeepAliveHiCommand(_firstHearingAid, _secondHearingAid, _rfKeepAliveValue);
    }

    /// <summary>
    /// Replaces any earlier pair with this single aid; the second slot becomes null.
    /// </summary>
    public RfKeepAliveHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public RfKeepAliveHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public RfKeepAliveHiCommandBuilder WithRfKeepAliveValue(RfKeepAlive rfKeepAliveValue) {
      _rfKeepAliveValue = rfKeepAliveValue;
      return this;
    }
  }
}
