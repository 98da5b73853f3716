/*
 * Carries an unsigned 32-bit Offset, so negative values cannot be expressed and the range is 0 to
 * 4294967295. The value is fixed once the constructor sets it.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetCurrentFitPacketOffsetHiCommand : HiCommandBase
    {
        #region Constructors

        public SetCurrentFitPacketOffsetHiCommand(IBasicHearingAid first, IBasicHearingAid second, uint offset)
            : base(first, second)
        {
            Offset = offset;
        }

        #endregion

        #region Interface

        public uint Offset { get; }

        #endregion
    }
}
