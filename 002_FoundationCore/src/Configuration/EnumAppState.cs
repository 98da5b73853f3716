/*
 * App lifecycle states: Foreground is 0 and the default, and Background is 1.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum EnumAppState
    {
        Foreground,
        Background
    }
}
