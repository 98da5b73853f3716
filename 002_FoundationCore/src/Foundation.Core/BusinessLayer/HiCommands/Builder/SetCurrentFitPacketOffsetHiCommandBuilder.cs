/*
 * Builds a SetCurrentFitPacketOffsetHiCommand from target hearing aids and an unsigned offset,
 * which can be given as uint or int. Build passes the current fields, and the offset is 0 if it is
 * never set.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder {
  public class SetCurrentFitPacketOffsetHiCommandBuilder {
    private IBasicHearingAid _firstHearingAid;
    private IBasicHearingAid _secondHearingAid;

    private uint _offset;

    public SetCurrentFitPacketOffsetHiCommand Build() {
      return new SetCurrentFitPacketOffsetHiCommand(_firstHearingAid, _secondHearingAid, _offset);
    }

    public SetCurrentFitPacketOffsetHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid) {
      _firstHearingAid = hearingAid;
      _secondHearingAid = null;
      return this;
    }

    public SetCurrentFitPacketOffsetHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem) {
      _firstHearingAid = hearingSystem.Left;
      _secondHearingAid = hearingSystem.Right;
      return this;
    }

    public SetCurrentFitPacketOffsetHiCommandBuilder WithOffset(uint offset) {
      _offset = offset;
      return this;
    }

    /// <summary>
    /// In an unchecked context the cast keeps the bit pattern, so -1 is stored as 4294967295;
    /// values from 0 upward are unchanged.
    /// </summary>
    public SetCurrentFitPacketOffsetHiCommandBuilder WithOffset(int offset) {
      _offset = (uint) offset;
      return this;
    }
  }
}
