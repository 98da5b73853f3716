/*
 * Carries a NaturalFocusStrengthPreset, exposed as NaturalFocusPreset, for the aid pair. The
 * constructor stores the argument unchanged after the base has placed the aids.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetNaturalFocusStrengthPresetHiCommand : HiCommandBase
    {
        #region Constructors

        public SetNaturalFocusStrengthPresetHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            NaturalFocusStrengthPreset focusStrengthPreset)
            : base(first, second)
        {
            NaturalFocusPreset = focusStrengthPreset;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Public setter: the preset can be replaced after construction.
        /// </summary>
        public NaturalFocusStrengthPreset NaturalFocusPreset { get; set; }

        #endregion
    }
}
