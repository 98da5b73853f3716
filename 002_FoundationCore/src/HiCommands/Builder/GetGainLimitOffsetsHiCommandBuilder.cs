/*
 * Collects the target aids and a GainValueCollection, then passes them to a new
 * GetGainLimitOffsetsHiCommand in Build. The setters can be called in any order and each one
 * overwrites its earlier value. The state persists after Build, so repeated Builds share the same
 * aids and collection.
 */
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetGainLimitOffsetsHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private GainValueCollection _gainValueCollection;
        
        public GetGainLimitOffsetsHiCommand Build()
        {
            // If no collection was supplied, an empty one is created and kept in the field, so all
            // later Builds without a supplied collection pass that same object.
            this._gainValueCollection = this._gainValueCollection ?? new GainValueCollection();
            
            return new GetGainLimitOffsetsHiCommand(this._firstHearingAid, this._secondHearingAid, this._gainValueCollection);
        }

        public GetGainLimitOffsetsHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetGainLimitOffsetsHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
        
        /// <summary>
        /// Despite the Dto suffix in its name, this method takes a GainValueCollection directly and
        /// stores it as it is, including null, which Build then replaces with an empty collection.
        /// </summary>
        public GetGainLimitOffsetsHiCommandBuilder WithGainValueCollectionDto(GainValueCollection gainValueCollection)
        {
            this._gainValueCollection = gainValueCollection;
            return this;
        }
    }
}
