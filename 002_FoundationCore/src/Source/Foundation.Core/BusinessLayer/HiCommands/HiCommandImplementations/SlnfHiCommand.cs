/*
 * Carries an EnumSlnfState value, exposed as SideLookNarrowFocusSide, next to the aid pair. It is
 * set once by the constructor and has no setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SlnfHiCommand : HiCommandBase
    {
        #region Constructors

        public SlnfHiCommand(IBasicHearingAid first, IBasicHearingAid second, EnumSlnfState sideLookNarrowFocusSide)
            : base(first, second)
        {
            SideLookNarrowFocusSide = sideLookNarrowFocusSide;
        }

        #endregion

        #region Interface

        public EnumSlnfState SideLookNarrowFocusSide { get; }

        #endregion
    }
}
