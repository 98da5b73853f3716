/*
 * Carries a Program and a one-byte master gain. The byte type limits the gain to 0 through 255
 * with no further check, and both values are fixed after construction.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetTinnitusMasterGainHiCommand : HiCommandBase
    {
        #region Constructors

        public SetTinnitusMasterGainHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            Program program,
            byte tinnitusMasterGainValue)
            : base(first, second)
        {
            Program = program;
            TinnitusMasterGainValue = tinnitusMasterGainValue;
        }

        #endregion

        #region Interface

        public byte TinnitusMasterGainValue { get; }

        public Program Program { get; }

        #endregion
    }
}
