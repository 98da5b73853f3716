/*
 * Battery kinds numbered 0 to 3; ZincAir is the default value.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum BatteryType
    {
        ZincAir,
        VartaAccu60,
        LiIonZPZ22,
        LiIonPanaCG320A
    }
}
