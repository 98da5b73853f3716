/*
 * Progress0 to Progress10 take the values 0 to 10, so progress step n has the value n, and Front
 * through Status360 follow at 11 to 16.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumSpatialConfigStatus
    {
        Progress0,
        Progress1,
        Progress2,
        Progress3,
        Progress4,
        Progress5,
        Progress6,
        Progress7,
        Progress8,
        Progress9,
        Progress10,
        Front,
        Rear,
        Left,
        Right,
        Auto,
        Status360
    }
}
