/*
 * Carries an ear side and an equalizer map from EnumFourBandEqualizer band to an int value.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class FourBandEqualizerHiCommand : HiCommandBase
    {
        /// <summary>
        /// The dictionary is kept as passed in, not copied. Bands missing from it are simply absent
        /// from the command.
        /// </summary>
        public IDictionary<EnumFourBandEqualizer, int> FourBandEqualizer { get; }

        public FourBandEqualizerHiCommand(Channel highestChannel, EnumEarSide earSide, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer) : base(earSide)
        {
            FourBandEqualizer = fourBandEqualizer;
        }
    }
}
