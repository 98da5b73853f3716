/*
 * Carries an ear side and an RfKeepAlive interval value. Both are read-only after construction, so
 * changing the interval means building a new command.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class RfKeepAliveHiCommand : HiCommandBase
    {
        public RfKeepAlive KeepRfAliveInterval { get; }

        public RfKeepAliveHiCommand(EnumEarSide earSide, RfKeepAlive keepRfAliveInterval) : base(earSide)
        {
            KeepRfAliveInterval = keepRfAliveInterval;
        }
    }
}
