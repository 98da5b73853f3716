/*
 * An immutable holder for a single byte address, set once in the constructor.
 */
namespace Foundation.Core.Models
{
    public class AcousticAddress
    {
        public byte Address { get; }

        public AcousticAddress(byte address)
        {
            Address = address;
        }
    }
}
