/*
 * Carries a Program and a TinnitusNoisePreset for the aids. Both are assigned after the base
 * constructor has placed the aids by side, and neither has a setter, so a changed preset needs a
 * new instance.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetTinnitusNoisePresetHiCommand : HiCommandBase
    {
        #region Constructors

        public SetTinnitusNoisePresetHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            Program program,
            TinnitusNoisePreset tinnitusNoisePreset)
            : base(first, second)
        {
            Program = program;
            TinnitusNoisePreset = tinnitusNoisePreset;
        }

        #endregion

        #region Interface

        public Program Program { get; }
        public TinnitusNoisePreset TinnitusNoisePreset { get; }

        #endregion
    }
}
