/*
 * Command channel flags; each member is its own bit, so values combine, e.g. Acoustic | Fapi is 5.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    using System;

    /// <summary>
    /// Channels definitions
    /// </summary>
    [Flags]
    public enum HiCommandChannels
    {
        None = 0,

        Acoustic = 1,

        AdvancedControlCommand = 1 << 1,

        Fapi = 1 << 2,

        BasicControlCommand = 1 << 3,
    }
}
