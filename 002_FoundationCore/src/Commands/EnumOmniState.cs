/*
 * Two omnidirectional settings, numbered 0 and 1 in declaration order.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumOmniState
    {
        OmniDirectional1,
        OmniDirectional2
    }
}
