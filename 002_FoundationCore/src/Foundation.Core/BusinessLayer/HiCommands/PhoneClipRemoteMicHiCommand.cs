/*
 * Carries an ear side and a phone clip mute flag. Both are fixed at construction and exposed
 * read-only.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class PhoneClipRemoteMicHiCommand : HiCommandBase
    {
        public bool PhoneClipMuteState { get; }

        public PhoneClipRemoteMicHiCommand(Channel highestChannel, EnumEarSide earSide, bool phoneClipMuteState) : base(earSide)
        {
            PhoneClipMuteState = phoneClipMuteState;
        }
    }
}
