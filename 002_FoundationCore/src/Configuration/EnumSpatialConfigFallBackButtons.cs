/*
 * Five button ids numbered 0 to 4; the numbers in the names differ from the values, so
 * ImageButtonFront10 is 4.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumSpatialConfigFallBackButtons
    {
        ImageButtonFront01,
        ImageButtonFront03,
        ImageButtonFront06,
        ImageButtonFront08,
        ImageButtonFront10
    }
}
