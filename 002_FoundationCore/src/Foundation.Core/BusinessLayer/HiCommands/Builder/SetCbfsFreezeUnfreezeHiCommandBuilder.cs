/*
 * Builds a SetCbfsFreezeUnfreezeHiCommand from target hearing aids and a CbfsClass value. The
 * setters change fields on this builder and return it, Build passes whatever the fields hold, and
 * an unset CbfsClass arrives as its type's default value.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetCbfsFreezeUnfreezeHiCommandBuilder {

    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private CbfsClass _cbfsClass;

    public SetCbfsFreezeUnfreezeHiCommand Build() {
      return new SetCbfsFreezeUnfreezeHiCommand(_firstHearingAid, _secondHearingAid, _cbfsClass);
    }

    /// <summary>
    /// Sets a single target and nulls the second slot left by any earlier ForHearingSystem call.
    /// </summary>
    public SetCbfsFreezeUnfreezeHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetCbfsFreezeUnfreezeHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCbfsFreezeUnfreezeHiCommandBuilder WithCbfsClass(CbfsClass cbfsClass) {
      _cbfsClass = cbfsClass;
      return this;
    }
  }
}
