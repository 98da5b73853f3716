/*
 * Gathers the target of a battery status command, either one hearing aid or the left and right
 * aids of a hearing system, and passes them to the BatteryStatusHiCommand constructor in Build.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class BatteryStatusHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public BatteryStatusHiCommand Build()
        {
            return new BatteryStatusHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public BatteryStatusHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Resets the second aid so an earlier ForHearingSystem call leaves no stale right aid.
            _secondHearingAid = null;
            return this;
        }

        public BatteryStatusHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
