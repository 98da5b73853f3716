/*
 * Carries an ear side and a flag for whether streaming is enabled. Both are fixed at construction
 * through get-only properties.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class NeleAudioStreamHiCommand : HiCommandBase
    {
        public bool StreamingEnabledStatus { get; }

        public NeleAudioStreamHiCommand(Channel highestChannel, EnumEarSide earSide, bool streamingEnabledStatus) : base(earSide)
        {
            StreamingEnabledStatus = streamingEnabledStatus;
        }
    }
}
