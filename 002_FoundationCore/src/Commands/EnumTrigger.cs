/*
 * Flags in the top two bits of a byte; Both equals LeftHI ORed with RightHI.
 */
using System;

namespace Foundation.Core.BusinessLayer.Commands
{
    [Flags]
    public enum EnumTrigger : byte
    {
        Both = 0b11000000,
        LeftHI = 0b10000000,
        RightHI = 0b01000000,
        None = 0b00000000
    }
}
