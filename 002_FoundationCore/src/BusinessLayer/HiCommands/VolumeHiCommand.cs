/*
 * Immutable command with a byte Volume and a SoundIndicator. The ear side goes to HiCommandBase,
 * and its shape matches TinitusHiCommand.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class VolumeHiCommand : HiCommandBase
    {
        public VolumeHiCommand(Channel highestChannel, EnumEarSide earSide, byte volume, SoundIndicator soundIndicator) : base(earSide)
        {
            Volume = volume;
            SoundIndicator = soundIndicator;
        }

        public byte Volume { get; }

        public SoundIndicator SoundIndicator { get; }
    }
}
