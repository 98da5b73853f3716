/*
 * Carries one activity byte together with the two hearing aids passed to HiCommandBase; it only
 * holds data.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class AadHiCommand : HiCommandBase
    {
        public byte ActivityValue { get; }

        public AadHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte activityValue) : base(first, second)
        {
            ActivityValue = activityValue;
        }
    }
}
