/*
 * Carries an ear side and a mute flag. Both are read-only after construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class MicMuteHiCommand : HiCommandBase
    {
        public bool MuteStatus { get; }

        public MicMuteHiCommand(Channel highestChannel, EnumEarSide earSide, bool muteStatus) : base(earSide)
        {
            MuteStatus = muteStatus;
        }
    }
}
