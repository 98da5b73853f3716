using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
	/// <summary>
	/// The gain collection is not reset by the For calls, so a reused builder keeps passing the
	/// same one.
	/// </summary>
	public class GetPhysicalGainsHiCommandBuilder
	{
	    private IBasicHearingAid _firstHearingAid;
	    private IBasicHearingAid _secondHearingAid;
        private GainValueCollection _gainValueCollection;


        /// <summary>
        /// Builds an instance of the HiCommand
        /// </summary>
        /// <returns>Returns an instance of the HiCommandImplemtation</returns>
        public GetPhysicalGainsHiCommand Build()
        {
            // A default collection replaces null and is stored, so later Builds without
            // WithGainValueCollectionDto share that one instance; setting null again makes the
            // next Build create a fresh one.
            _gainValueCollection = _gainValueCollection ?? new GainValueCollection();
            return new GetPhysicalGainsHiCommand(_firstHearingAid, _secondHearingAid, _gainValueCollection);
        }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingAid">HearingAid</param>
        /// <returns>The builder itself</returns>
        public GetPhysicalGainsHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
	    {
	        _firstHearingAid = hearingAid;
	        // Cleared so an earlier system's right aid is not kept.
	        _secondHearingAid = null;
	        return this;
        }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingSystem">HearingSystem</param>
        /// <returns>The builder itself</returns>
        public GetPhysicalGainsHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
	    {
	        // Left goes first, Right second.
	        _firstHearingAid = hearingSystem.Left;
	        _secondHearingAid = hearingSystem.Right;
	        return this;
        }

        /// <summary>
        /// Sets the gainValueCollection which is used in the HiCommand.
        /// </summary>
        /// <param name="gainValueCollection">GainValueCollection</param>
        /// <returns>The builder itself</returns>
        public GetPhysicalGainsHiCommandBuilder WithGainValueCollectionDto(GainValueCollection gainValueCollection)
        {
            _gainValueCollection = gainValueCollection;
	        return this;
        }
    }
}
