/*
 * Carries an ear side and a receiver mute flag. Both are fixed at construction and exposed
 * read-only.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class RecMuteHiCommand : HiCommandBase
    {
        public bool ReceiverMuteState { get; }

        public RecMuteHiCommand(Channel highestChannel, EnumEarSide earSide, bool receiverMuteState) : base(earSide)
        {
            ReceiverMuteState = receiverMuteState;
        }
    }
}
