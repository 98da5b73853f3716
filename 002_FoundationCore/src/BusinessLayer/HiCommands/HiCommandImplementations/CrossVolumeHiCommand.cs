/*
 * Holds one volume byte for the two hearing aids, stored as given and read-only afterwards.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class CrossVolumeHiCommand : HiCommandBase
    {
        public byte Volume { get; }
        public CrossVolumeHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte volume) : base(first, second)
        {
            Volume = volume;
        }
    }
}
