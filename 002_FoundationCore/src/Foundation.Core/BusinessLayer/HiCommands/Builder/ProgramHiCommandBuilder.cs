/*
 * Collects the target hearing aids, a program id byte and a sound indicator through chained
 * setters, then passes them to a new ProgramHiCommand on Build. Each setter returns the same
 * builder, and Build does not reset the fields, so repeated Build calls reuse the current state.
 * Unset fields keep their defaults: null aids, program id 0, and the enum's zero value.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class ProgramHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private byte _programIdValue;
    private SoundIndicator _soundIndicator;

    public ProgramHiCommand Build() {
      return new ProgramHiCommand(_firstHearingAid, _secondHearingAid, _programIdValue, _soundIndicator);
    }

    /// <summary>
    /// Targets one aid and clears any second aid left by an earlier ForHearingSystem call.
    /// </summary>
    public ProgramHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public ProgramHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public ProgramHiCommandBuilder WithProgramIdValue(byte programIdValue) {
      _programIdValue = programIdValue;
      return this;
    }

    public ProgramHiCommandBuilder WithSoundIndicator() {
      _soundIndicator = SoundIndicator.Beep;
      return this;
    }

    public ProgramHiCommandBuilder WithoutSoundIndicator() {
      _soundIndicator = SoundIndicator.NoBeep;
      return this;
    }
  }
}
