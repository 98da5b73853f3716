/*
 * Holds per-band frequency offsets for four situations. No dictionary is created here, so each one
 * is null until it is assigned.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping
{
    using System.Collections.Generic;

    public class ClassBasedFrequencyOffsetDto
    {
        public IDictionary<ClassBasedFrequencyBands, int> Relax { get; set; }

        public IDictionary<ClassBasedFrequencyBands, int> Challenging { get; set; }

        public IDictionary<ClassBasedFrequencyBands, int> Music { get; set; }

        public IDictionary<ClassBasedFrequencyBands, int> Car { get; set; }
    }
}
