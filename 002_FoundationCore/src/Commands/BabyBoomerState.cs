/*
 * Three modes; Off is 0 and therefore the default value.
 */
namespace Foundation.Core.Models
{
    public enum BabyBoomerMode
    {
        Off,
        Boost,
        Relax
    }
}
