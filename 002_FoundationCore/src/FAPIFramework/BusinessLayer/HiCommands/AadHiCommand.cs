/*
 * Carries an ear side and a single activity byte, both fixed at construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class AadHiCommand : HiCommandBase
    {
        public byte ActivityValue { get; }

        public AadHiCommand(Channel highestChannel, EnumEarSide earSide, byte activityValue) : base(earSide)
        {
            ActivityValue = activityValue;
        }
    }
}
