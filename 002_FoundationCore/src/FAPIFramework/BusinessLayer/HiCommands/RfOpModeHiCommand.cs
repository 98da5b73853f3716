/*
 * Carries an ear side and a flag for whether RF is enabled. Both are read-only once the command is
 * constructed.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class RfOpModeHiCommand : HiCommandBase
    {
        public bool RfEnabledStatus { get; }

        public RfOpModeHiCommand(Channel highestChannel, EnumEarSide earSide, bool rfEnabledStatus) : base(earSide)
        {
            RfEnabledStatus = rfEnabledStatus;
        }
    }
}
