/*
 * Carries an ear side and a volume byte. Both are read-only after construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class CrossVolumeHiCommand : HiCommandBase
    {
        public byte Volume { get; }

        public CrossVolumeHiCommand(EnumEarSide earSide, byte volume) : base(earSide)
        {
            Volume = volume;
        }
    }
}
