/*
 * Ten application identifiers numbered 0 to 9 in declaration order; inserting one shifts every
 * later value.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumApplication
    {
        RcApps_Arc,
        RcApps_Erc,
        RcApps_Rrc,
        MfApps_Basic,
        TcApps_MyHearing,
        KioskApp,
        KioskOptics,
        RCApps_RTA,
        EmaApps,
        ADTApp
    }
}
