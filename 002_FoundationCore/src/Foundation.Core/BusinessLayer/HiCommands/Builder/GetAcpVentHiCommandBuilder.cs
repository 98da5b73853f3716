/*
 * Builds a GetAcpVentHiCommand whose only inputs are the first and second hearing aid, chosen
 * through ForHearingAid or ForHearingSystem.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetAcpVentHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        /// <summary>
        /// If no target method was called, both aids are still null when they reach the
        /// constructor.
        /// </summary>
        public GetAcpVentHiCommand Build()
        {
            return new GetAcpVentHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetAcpVentHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clearing here matters only when ForHearingSystem ran earlier on this builder.
            _secondHearingAid = null;
            return this;
        }

        public GetAcpVentHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
