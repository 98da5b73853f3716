/*
 * Builds a SetCbfsCr1OffsetHiCommand from target hearing aids and a ClassBasedFrequencyOffsetDto.
 * Build substitutes a newly constructed DTO when none was set, so the command never receives null
 * for it.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetCbfsCr1OffsetHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private ClassBasedFrequencyOffsetDto _frequencyDto;

    public SetCbfsCr1OffsetHiCommand Build() {
      // The substitute is stored in the field, so later Build calls on this builder pass that same
      // instance, and passing null to the setter brings back this fallback.
      _frequencyDto = _frequencyDto ?? new ClassBasedFrequencyOffsetDto();
      return new SetCbfsCr1OffsetHiCommand(_firstHearingAid, _secondHearingAid, _frequencyDto);
    }

    public SetCbfsCr1OffsetHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetCbfsCr1OffsetHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCbfsCr1OffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto) {
      _frequencyDto = classBasedFrequencyOffsetDto;
      return this;
    }
  }
}
