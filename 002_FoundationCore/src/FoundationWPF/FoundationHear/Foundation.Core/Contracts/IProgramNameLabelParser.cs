/*
 * Declares mapping a platform, brand and raw byte to a program name label.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace Foundation.Core.Contracts
{
    public interface IProgramNameLabelParser
    {
        ProgramNameLabel FromBrandedPlatform(Platform platform, byte value, Brand brand);
    }
}
