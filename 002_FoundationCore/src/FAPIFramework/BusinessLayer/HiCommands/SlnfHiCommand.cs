/*
 * Carries an ear side and an EnumSlnfState value. Both are fixed at construction through get-only
 * properties, so each new state needs a new command.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class SlnfHiCommand : HiCommandBase
    {
        public EnumSlnfState SideLookNarrowFocusSide { get; }

        public SlnfHiCommand(Channel highestChannel, EnumEarSide earSide, EnumSlnfState sideLookNarrowFocusSide) : base(earSide)
        {
            SideLookNarrowFocusSide = sideLookNarrowFocusSide;
        }
    }
}
