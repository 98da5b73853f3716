/*
 * Holds one StreamingEnabledStatus flag for the aid pair, fixed at construction. The command keeps
 * no per-side value, so Left and Right share it.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class NeleAudioStreamHiCommand: HiCommandBase
    {
        #region Constructors

        public NeleAudioStreamHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool streamingEnabledStatus)
            : base(first, second)
        {
            StreamingEnabledStatus = streamingEnabledStatus;
        }

        #endregion

        #region Interface

        public bool StreamingEnabledStatus { get; }

        #endregion
    }
}
