/*
 * Languages numbered from English at 0 to Thai at 21; English is also the default argument of
 * ILocalizationManager.InitLanguage.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumLanguage
    {
        English,
        German,
        Chinese,
        Taiwanese,
        Japanese,
        Dutch,
        Italian,
        Spanish,
        French,
        Norwegian,
        Turkish,
        Czech,
        Polish,
        Portuguese,
        Danish,
        Swedish,
        Russian,
        Korean,
        Hungarian,
        Hindi,
        Finnish,
        Thai
    }
}
