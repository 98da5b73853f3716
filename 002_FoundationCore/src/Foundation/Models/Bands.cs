/*
 * Holds four integer band gains. ToString joins them with hyphens, so 3, -2, 0, 1 prints as
 * "3--2-0-1".
 */
namespace Foundation.Core.Models
{
    public class Bands
    {
        public virtual int GainBand1 { get; set; }
        public virtual int GainBand2 { get; set; }
        public virtual int GainBand3 { get; set; }
        public virtual int GainBand4 { get; set; }

        public override string ToString()
        {
            return $"{GainBand1}-{GainBand2}-{GainBand3}-{GainBand4}";
        }
    }
}
