/*
 * Builds an EnableMaskModeHiCommand from a list of channel gains and a target, either one aid or a
 * system's left and right aids. Unlike the other builders' calls, this one passes the gains first
 * to the constructor.
 */
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class EnableMaskModeHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        /// <summary>
        /// Holds the caller's list reference as passed, so edits to that list before Build show up
        /// in the command's input. It stays null if WithChannelGainValues is never called.
        /// </summary>
        private IList<double> _channelGains;

        public EnableMaskModeHiCommand Build()
        {
            return new EnableMaskModeHiCommand(_channelGains, _firstHearingAid, _secondHearingAid);
        }

        public EnableMaskModeHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public EnableMaskModeHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public EnableMaskModeHiCommandBuilder WithChannelGainValues(IList<double> channelGains)
        {
            _channelGains = channelGains;
            return this;
        }
    }
}
