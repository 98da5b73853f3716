namespace Foundation.Core.Models
{
    /// <summary>
    /// Contains 64 bit random number which can be used to execute master function calls
    /// on the DHAP.
    /// </summary>
    public class RandomHiIdentifier
    {
        /// <summary>
        /// The two 32-bit halves are stored separately, and callers combine them.
        /// </summary>
        public uint LowerPart { get; }
        public uint HigherPart { get; }

        public RandomHiIdentifier(uint lowerPart, uint higherPart)
        {
            LowerPart = lowerPart;
            HigherPart = higherPart;
        }
    }
}
