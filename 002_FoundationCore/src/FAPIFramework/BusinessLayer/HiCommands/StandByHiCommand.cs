/*
 * Carries an ear side, a stand-by enabled flag and a SoundIndicator. The indicator controls
 * whether the change is signalled audibly. All three are read-only after construction.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class StandByHiCommand : HiCommandBase
    {
        public bool StandByEnabledStatus { get; }

        public SoundIndicator SoundIndicator { get; }

        public StandByHiCommand(Channel highestChannel, EnumEarSide earSide, bool standByEnabledStatus, SoundIndicator soundIndicator) : base(earSide)
        {
            StandByEnabledStatus = standByEnabledStatus;
            SoundIndicator = soundIndicator;
        }
    }
}
