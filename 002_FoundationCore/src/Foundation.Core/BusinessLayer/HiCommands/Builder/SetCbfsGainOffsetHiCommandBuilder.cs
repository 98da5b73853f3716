using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetCbfsGainOffsetHiCommandBuilder {

    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private ClassBasedFrequencyOffsetDto _frequencyDto;

    public SetCbfsGainOffsetHiCommand Build() {
      // Guarantees a non-null DTO for the command; the fallback is stored in the field, so every
      // later Build reuses that one default instance until WithClassBasedFrequencyOffsetDto
      // replaces it.
      _frequencyDto = _frequencyDto ?? new ClassBasedFrequencyOffsetDto();
      return new SetCbfsGainOffsetHiCommand(_firstHearingAid, _secondHearingAid, _frequencyDto);
    }

    public SetCbfsGainOffsetHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetCbfsGainOffsetHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCbfsGainOffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto) {
      // Null is allowed here and resolved at Build.
      _frequencyDto = classBasedFrequencyOffsetDto;
      return this;
    }
  }
}
