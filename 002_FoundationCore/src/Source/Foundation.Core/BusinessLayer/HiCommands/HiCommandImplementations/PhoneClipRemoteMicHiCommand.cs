/*
 * Carries a PhoneClipMuteState flag with the aids. Because the base constructor runs first, an aid
 * whose Side is unknown makes construction throw before the flag is stored.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class PhoneClipRemoteMicHiCommand: HiCommandBase
    {
        #region Constructors

        public PhoneClipRemoteMicHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool phoneClipMuteState)
            : base(first, second)
        {
            PhoneClipMuteState = phoneClipMuteState;
        }

        #endregion

        #region Interface

        public bool PhoneClipMuteState { get; }

        #endregion
    }
}
