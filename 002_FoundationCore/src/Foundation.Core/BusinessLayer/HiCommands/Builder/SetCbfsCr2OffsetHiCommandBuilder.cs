/*
 * Builds a SetCbfsCr2OffsetHiCommand from target hearing aids and a ClassBasedFrequencyOffsetDto
 * set through chained calls. The two hearing-aid setters overwrite each other, with the later one
 * winning, and a DTO that is still null is replaced by a default instance at Build time.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetCbfsCr2OffsetHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private ClassBasedFrequencyOffsetDto _frequencyDto;

    public SetCbfsCr2OffsetHiCommand Build() {
      // Writing the fallback back to the field means repeated Build calls share one DTO object
      // rather than each creating a fresh one.
      _frequencyDto = _frequencyDto ?? new ClassBasedFrequencyOffsetDto();
      return new SetCbfsCr2OffsetHiCommand(_firstHearingAid, _secondHearingAid, _frequencyDto);
    }

    public SetCbfsCr2OffsetHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetCbfsCr2OffsetHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCbfsCr2OffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto) {
      _frequencyDto = classBasedFrequencyOffsetDto;
      return this;
    }
  }
}
