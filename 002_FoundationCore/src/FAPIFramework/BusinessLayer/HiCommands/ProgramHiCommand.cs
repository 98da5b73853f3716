/*
 * Carries an ear side, a program id byte and a SoundIndicator. The indicator decides whether
 * switching is signalled audibly, as BasicFittingHiCommand does with NoBeep.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class ProgramHiCommand : HiCommandBase
    {
        public byte ProgramId { get; }

        public SoundIndicator SoundIndicator { get; }

        public ProgramHiCommand(Channel highestChannel, EnumEarSide earSide, byte programId, SoundIndicator soundIndicator) : base(earSide)
        {
            ProgramId = programId;
            SoundIndicator = soundIndicator;
        }
    }
}
