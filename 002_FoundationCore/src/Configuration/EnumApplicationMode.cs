/*
 * App modes numbered 0 to 4; the member named Default is 4, while DemoMode is the default value.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumAppMode
    {
        DemoMode,
        RfMode,
        BtMode,
        ArcMode,
        Default
    }
}
