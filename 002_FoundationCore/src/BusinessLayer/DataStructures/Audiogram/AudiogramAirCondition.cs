namespace Foundation.Core.BusinessLayer.DataStructures.Audiogram
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///     Contains the air conditioning values for the entire audiogram.
    /// </summary>
    public class AudiogramAirCondition
    {
        /// <summary>
        ///     Gets the air conditioning values.
        /// </summary>
        /// <value>
        ///     The air conditioning values.
        /// </value>
        public IDictionary<AirConditionFrequencyPoints, int> AirConditioningValues { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudiogramAirCondition" /> class.
        /// </summary>
        /// <param name="airConditioningValues">The air conditioning values.</param>
        public AudiogramAirCondition(IDictionary<AirConditionFrequencyPoints, int> airConditioningValues)
        {
            // The dictionary is stored as passed, so later changes by the caller show through
            // here.
            AirConditioningValues = airConditioningValues;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudiogramAirCondition"/> class.
        /// </summary>
        /// <param name="airConditioningRawValues">The air conditioning raw values.</param>
        public AudiogramAirCondition(IEnumerable<uint> airConditioningRawValues)
        {
            // The source is read once into an array, so a lazy sequence is not evaluated a second
            // time and the loop indexes a fixed snapshot.
            uint[] airConditioningsValues = airConditioningRawValues.ToArray();

            IDictionary<AirConditionFrequencyPoints, int> airConditionings = new Dictionary<AirConditionFrequencyPoints, int>();
            for (var i = 0; i < airConditioningsValues.Length; i++)
            {
                // Array index 0 maps to enum value 1, so the raw values must arrive in
                // frequency-point order. For example, the third value is stored under
                // (AirConditionFrequencyPoints)3.
                var airConditioning = (AirConditionFrequencyPoints)(i + 1);
                uint airConditioningValue = airConditioningsValues[i];
                // In an unchecked context, a value above int.MaxValue wraps to a negative number.
                airConditionings.Add(airConditioning, (int)airConditioningValue);
            }

            AirConditioningValues = airConditionings;
        }
    }
}
