/*
 * Eleven modes numbered 0 to 10; the first two have the same names and values, 0 and 1, as
 * EnumOmniState.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum IntelliZoom
    {
        OmniDirectional1,
        OmniDirectional2,
        DirMicStatic1,
        DirMicStatic2,
        DirMicStatic3,
        DirMicStaticAdaptive,
        DirMicAdaptive1,
        DirMicAdaptive2,
        DirMicAdaptive3,
        NarrowFocus1,
        NarrowFocus2,
    }
}
