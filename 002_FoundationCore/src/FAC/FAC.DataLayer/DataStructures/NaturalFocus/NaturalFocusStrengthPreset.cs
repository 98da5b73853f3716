/*
 * Natural-focus strength presets: None is 0, then Step01 to Step15, each value equal to its step
 * number, fifteen steps in all.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.NaturalFocus
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    public enum NaturalFocusStrengthPreset
    {
        None = 0,

        Step01 = 1,

        Step02 = 2,

        Step03 = 3,

        Step04 = 4,

        Step05 = 5,

        Step06 = 6,

        Step07 = 7,

        Step08 = 8,

        Step09 = 9,

        Step10 = 10,

        Step11 = 11,

        Step12 = 12,

        Step13 = 13,

        Step14 = 14,

        Step15 = 15,
    }
}
