/*
 * Wraps one gain as an int, with factory methods for int and uint input. It converts back to int
 * implicitly.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.ChannelGain
{
    public struct GainValue
    {
        public int Value { get; set; }

        public static GainValue Create(int value)
        {
            return new GainValue
                   {
                       Value = value
                   };
        }

        /// <summary>
        /// In the default unchecked context, a uint above int.MaxValue wraps to a negative number.
        /// For example, 4294967295 becomes -1.
        /// </summary>
        public static GainValue Create(uint value)
        {
            return Create((int)value);
        }

        public static implicit operator int(GainValue gainValue)
        {
            return gainValue.Value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
