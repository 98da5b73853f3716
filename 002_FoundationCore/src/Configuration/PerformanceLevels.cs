/*
 * Levels numbered 0 to 3; the default is PerformanceLevelOthers, not PerformanceLevelNone.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumPerformanceLevel
    {
        PerformanceLevelOthers,
        PerformanceLevel700,
        PerformanceLevel500,
        PerformanceLevelNone
    }
}
