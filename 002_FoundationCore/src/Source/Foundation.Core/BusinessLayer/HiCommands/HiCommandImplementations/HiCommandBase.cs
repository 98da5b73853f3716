/*
 * Abstract base for the command classes. The constructor files up to two hearing aids into Left or
 * Right according to each aid's Side and skips null arguments, so a command may end up with only
 * one side set.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public abstract class HiCommandBase : IHiCommand
    {
        #region Constructors

        protected HiCommandBase(IBasicHearingAid firstHearingAid, IBasicHearingAid secondHearingAid = null)
        {
            // Order matters only if both aids report the same side: the second then overwrites the
            // first, and the other side stays null.
            AssignHearingAid(firstHearingAid);
            AssignHearingAid(secondHearingAid);
        }

        #endregion

        #region Properties

        public IBasicHearingAid Left { get; private set; }

        public IBasicHearingAid Right { get; private set; }

        #endregion

        #region Private Methods

        private void AssignHearingAid(IBasicHearingAid hearingAid)
        {
            if (hearingAid == null)
            {
                return;
            }

            switch (hearingAid.Side)
            {
                case Side.Left:
                    Left = hearingAid;
                    break;
                case Side.Right:
                    Right = hearingAid;
                    break;
                default:
                    // Any Side value other than Left or Right aborts construction with
                    // HiCommandBaseException.
                    throw new HiCommandBaseException(
                        $"Cannot assign hearing aid: Unknown side = {hearingAid.Side}");
            }
        }

        #endregion
    }
}
