/*
 * Carries an ear side and one config frame byte, both fixed at construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class ConfigFileHiCommand : HiCommandBase
    {
        public byte ConfigFrame { get; }

        public ConfigFileHiCommand(Channel highestChannel, EnumEarSide earSide, byte configFrame) : base(earSide)
        {
            ConfigFrame = configFrame;
        }
    }
}
