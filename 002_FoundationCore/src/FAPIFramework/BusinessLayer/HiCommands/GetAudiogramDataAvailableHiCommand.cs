/*
 * Holds only the target ear side; the command type is the whole payload.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetAudiogramDataAvailableHiCommand : HiCommandBase
    {
        public GetAudiogramDataAvailableHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
