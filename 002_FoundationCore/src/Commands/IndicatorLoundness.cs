/*
 * Six loudness levels numbered in declaration order, from VerySoft at 0 to ExtraLoud at 5.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum IndicatorLoudness
    {
        VerySoft,
        Soft,
        Average,
        Loud,
        VeryLoud,
        ExtraLoud
    }
}
