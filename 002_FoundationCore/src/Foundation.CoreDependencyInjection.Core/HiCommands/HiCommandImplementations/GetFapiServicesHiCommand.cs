/*
 * Carries two IBasicHearingAid instances plus From and To byte values. As bytes, each lies in 0 to
 * 255, and both are stored as given.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFapiServicesHiCommand: HiCommandBase
    {
        public GetFapiServicesHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte from, byte to) : base(first, second)
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// Settable after construction, so the bounds sent with this object can change before it is
        /// used.
        /// </summary>
        public byte From { get; set; }
        public byte To { get; set; }
    }
}
