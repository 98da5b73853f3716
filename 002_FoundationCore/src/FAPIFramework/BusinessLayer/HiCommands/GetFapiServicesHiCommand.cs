/*
 * Carries an ear side and a From/To byte pair that bound a range. Both bounds are publicly
 * settable after construction.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetFapiServicesHiCommand : HiCommandBase
    {
        public byte From { get; set; }

        public byte To { get; set; }

        public GetFapiServicesHiCommand(EnumEarSide earSide, byte from, byte to) : base(earSide)
        {
            From = from;
            To = to;
        }
    }
}
