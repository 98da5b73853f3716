/*
 * Holds one config-frame byte next to the two hearing aids and stores it unchanged.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class ConfigFileHiCommand : HiCommandBase
    {
        public byte ConfigFrame { get; }

        public ConfigFileHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte configFrame) : base(first, second)
        {
            ConfigFrame = configFrame;
        }
    }
}
