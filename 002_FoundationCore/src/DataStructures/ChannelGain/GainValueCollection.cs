/*
 * An enumerable sequence of GainValue items, built from raw int or uint values or from existing
 * gain values. Enumerating the collection enumerates the stored GainValues sequence.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.ChannelGain
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class GainValueCollection : IEnumerable<GainValue>
    {
        public IEnumerable<GainValue> GainValues { get; set; }

        public GainValueCollection()
            : this(new List<GainValue>())
        {
        }

        /// <summary>
        /// The sequence is stored as given, with no copy. A lazy query passed in here is evaluated
        /// again on every enumeration.
        /// </summary>
        public GainValueCollection(IEnumerable<GainValue> gainValues)
        {
            GainValues = gainValues;
        }

        /// <summary>
        /// ToList materializes the converted values once, so later enumeration does not run the
        /// Select again. The uint overload casts each value to int and then comes through here.
        /// </summary>
        public static GainValueCollection Create(IEnumerable<int> values)
        {
            return new GainValueCollection(values.Select(GainValue.Create).ToList());
        }

        public static GainValueCollection Create(IEnumerable<uint> values)
        {
            return Create(values.Select(value => (int)value));
        }

        public IEnumerator<GainValue> GetEnumerator()
        {
            return GainValues.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
