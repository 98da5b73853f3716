/*
 * Ranks wearer experience from None (0) up to SuperExperienced (3).
 */
namespace Foundation.Core.BusinessLayer.DataStructures.FittingParameters
{
    public enum ExperienceLevel
    {
        None = 0,
        Inexperienced = 1,
        Experienced = 2,
        SuperExperienced = 3,
    }
}
