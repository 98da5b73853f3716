/*
 * Supplies the target of a GetAcpEarMoldHiCommand, taking either a single aid or the left and
 * right aids of a hearing system, and creates the command in Build.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetAcpEarMoldHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetAcpEarMoldHiCommand Build()
        {
            return new GetAcpEarMoldHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetAcpEarMoldHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        /// <summary>
        /// Left maps to the first aid and right to the second; calling ForHearingAid afterwards
        /// replaces both.
        /// </summary>
        public GetAcpEarMoldHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
