/*
 * Adds an IntelliZoom value to the aid pair. It is stored after the base constructor has placed
 * the aids, and the get-only IntelliZoomPosition property keeps it fixed afterwards.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class IntelliZoomHiCommand : HiCommandBase
    {
        #region Constructors

        public IntelliZoomHiCommand(IBasicHearingAid first, IBasicHearingAid second, IntelliZoom intelliZoomPosition)
            : base(first, second)
        {
            IntelliZoomPosition = intelliZoomPosition;
        }

        #endregion

        #region Interface

        public IntelliZoom IntelliZoomPosition { get; }

        #endregion
    }
}
