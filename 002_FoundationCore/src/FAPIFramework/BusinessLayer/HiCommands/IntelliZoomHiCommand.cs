/*
 * Carries an ear side and an IntelliZoom position value. Both are read-only once the command is
 * constructed, so a new command is needed for each change.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class IntelliZoomHiCommand : HiCommandBase
    {
        public IntelliZoom IntelliZoomPosition { get; }

        public IntelliZoomHiCommand(Channel highestChannel, EnumEarSide earSide, IntelliZoom intelliZoomPosition) : base(earSide)
        {
            IntelliZoomPosition = intelliZoomPosition;
        }
    }
}
