/*
 * Rating states; NotRated is 0, so an unset value reads as not rated.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumRateTheAppState
    {
        NotRated,
        Rated,
        NeverRate
    }
}
