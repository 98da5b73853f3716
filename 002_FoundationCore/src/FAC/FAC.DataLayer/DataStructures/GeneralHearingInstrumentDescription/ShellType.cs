/*
 * Shell types with None at 0, so BehindTheEar is 1, unlike the other ShellType where BTE is 0.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.GeneralHearingInstrumentDescription
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    public enum ShellType
    {
        None = 0,
        BehindTheEar,
        ReceiverInCanal,
        InTheEar,
        InstantFit,
        NonExchangeableRic
    }
}
