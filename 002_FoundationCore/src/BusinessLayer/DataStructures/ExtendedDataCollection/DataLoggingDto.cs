/*
 * Holds the logged usage counters and histograms for one data-logging read. The constructor
 * pre-sizes every list and seeds every zoom step, so a fresh instance already has a slot for each
 * value before any data is filled in.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    using System.Collections.Generic;
    using System.Linq;

    public class DataLoggingDto
    {
        public uint FbcActive { get; set; }
        public IList<uint> FbcFrequencyLocation { get; set; }
        public uint HpChanges { get; set; }
        public uint IntelliZoomLeft { get; set; }
        public uint IntelliZoomRight { get; set; }
        public IDictionary<IntelliZoom, uint> IntelliZoomSteps { get; set; }
        public IList<uint> Level { get; set; }
        public uint OverallTime { get; set; }
        public uint VcChanges { get; set; }
        public uint ScChanges { get; set; }
        public uint Streaming { get; set; }
        public IList<uint> Time { get; set; }

        public DataLoggingDto()
        {
            // These are fixed-length arrays exposed as IList. Indexing works, but Add or Remove
            // throws NotSupportedException. Level and Time both have 36 slots.
            FbcFrequencyLocation = new uint[6];
            Level = new uint[36];
            Time = new uint[36];

            // Every member of IntelliZoom gets a key set to 0, so a lookup by any member succeeds.
            // Callers must update entries through the indexer, because Add on an existing key
            // throws.
            var enumValues = typeof(IntelliZoom).GetEnumValues().Cast<IntelliZoom>();

            IntelliZoomSteps = new Dictionary<IntelliZoom, uint>();
            foreach (IntelliZoom currentZoom in enumValues)
            {
                IntelliZoomSteps.Add(currentZoom, 0);
            }
        }
    }
}
