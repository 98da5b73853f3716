/*
 * Keeps the equalizer dictionary reference exactly as passed, without copying it, so later changes
 * by the caller are visible here. BasicFittingHiCommand builds one of these from its own
 * dictionary.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    /// <summary>
	/// A 4bandEqualizer Command
	/// </summary>
    public class FourBandEqualizerHiCommand : HiCommandBase
    {
        public IDictionary<EnumFourBandEqualizer, int> FourBandEqualizer { get; }

        public FourBandEqualizerHiCommand(IBasicHearingAid first, IBasicHearingAid second, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer) : base(first, second)
        {
            FourBandEqualizer = fourBandEqualizer;
        }
    }
}
