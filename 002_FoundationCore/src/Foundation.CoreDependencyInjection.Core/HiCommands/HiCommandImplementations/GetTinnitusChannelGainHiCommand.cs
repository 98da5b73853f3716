/*
 * Carries two IBasicHearingAid instances for HiCommandBase together with a Program and a
 * TinnitusChannelGain. Both extra values are stored exactly as passed, with no null checks.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetTinnitusChannelGainHiCommand : HiCommandBase
    {
        public GetTinnitusChannelGainHiCommand(IBasicHearingAid first, IBasicHearingAid second, Program program, TinnitusChannelGain tinnitusChannelGain) : base(first, second)
        {
            Program = program;
            TinnitusChannelGain = tinnitusChannelGain;
        }

        /// <summary>
        /// Both this property and TinnitusChannelGain are get-only, so they can be assigned only in
        /// the constructor and cannot be replaced once the object exists.
        /// </summary>
        public Program Program { get; }
        public TinnitusChannelGain TinnitusChannelGain { get; }
    }
}
