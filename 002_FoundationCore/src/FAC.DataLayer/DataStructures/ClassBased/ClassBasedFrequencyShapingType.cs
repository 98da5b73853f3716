/*
 * Numbers eight frequency-shaping bands so that each value equals its band index, e.g. Band05 is
 * 5; None (0) marks no band.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    public enum ClassBasedFrequencyBands
    {
        None = 0,
        Band01 = 1,
        Band02 = 2,
        Band03 = 3,
        Band04 = 4,
        Band05 = 5,
        Band06 = 6,
        Band07 = 7,
        Band08 = 8,
    }
}
