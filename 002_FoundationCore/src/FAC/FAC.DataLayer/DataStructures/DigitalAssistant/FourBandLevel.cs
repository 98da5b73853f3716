/*
 * Four-band levels: None is 0, and Level01 to Level04 take 1 to 4 implicitly.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    public enum FourBandLevel
    {
        None = 0,
        Level01,
        Level02,
        Level03,
        Level04
    }
}
