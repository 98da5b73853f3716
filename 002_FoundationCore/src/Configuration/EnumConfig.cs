/*
 * Left is 0, Right 1, Both 2 and None 3, so the default value is Left, not None.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumEarSide
    {
        Left,
        Right,
        Both,
        None
    }
}
