/*
 * Holds one FitbitFrame byte with the two hearing aids, stored unchanged and read-only.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class Fb4HHiCommand : HiCommandBase
    {
        public byte FitbitFrame { get; }

        public Fb4HHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte fitbitFrame) : base(first, second)
        {
            FitbitFrame = fitbitFrame;
        }
    }
}
