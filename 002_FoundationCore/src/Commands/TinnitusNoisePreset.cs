/*
 * StaticCustom is 0, the six static presets span 0 to 5, and Dynamic is 6.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum TinnitusNoisePreset
    {
        StaticCustom = 0,
        StaticWhite,
        StaticPink,
        StaticSpeech,
        StaticHighTone,
        StaticBrown,
        Dynamic
    }
}
