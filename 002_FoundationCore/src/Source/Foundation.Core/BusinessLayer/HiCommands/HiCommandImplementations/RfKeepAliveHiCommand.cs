/*
 * Adds an RfKeepAlive value, exposed as KeepRfAliveInterval, to the aid pair. It is assigned once,
 * after the base constructor places the aids, and has no setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class RfKeepAliveHiCommand : HiCommandBase
    {
        #region Constructors

        public RfKeepAliveHiCommand(IBasicHearingAid first, IBasicHearingAid second, RfKeepAlive keepRfAliveInterval)
            : base(first, second)
        {
            KeepRfAliveInterval = keepRfAliveInterval;
        }

        #endregion

        #region Interface

        public RfKeepAlive KeepRfAliveInterval { get; }

        #endregion
    }
}
