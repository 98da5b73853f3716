/*
 * Activity kinds; Invalid is 0, so an unset value reads as Invalid.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumActivityType
    {
        Invalid = 0,
        NotMoving,
        Moving,
        Car,
        Bike
    }
}
