/*
 * Carries an ear side and a single FitbitFrame byte, both fixed at construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class Fb4HHiCommand : HiCommandBase
    {
        public byte FitbitFrame { get; }

        public Fb4HHiCommand(Channel highestChannel, EnumEarSide earSide, byte fitbitFrame) : base(earSide)
        {
            FitbitFrame = fitbitFrame;
        }
    }
}
