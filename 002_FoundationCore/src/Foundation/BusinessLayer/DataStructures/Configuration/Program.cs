/*
 * Holds the settings of one hearing program. Configuration keeps these in its Programs list and
 * appends each one's text to its own ToString. Configuration.HasProgram treats a ProgramId as
 * present when its numeric value is below the list's count, so presence depends on how many
 * entries the list holds, not on the Id stored here.
 */
using System.Text;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public class Program
    {
        public ProgramId Id { get; set; }

        public bool IsVolumeControlAvailable { get; set; }

        public bool IsTinnitusVolumeControlAvailable { get; set; }

        public bool IsSoundControlAvailable { get; set; }

        public byte SoundControlShape { get; set; }

        public ProgramNameLabel ProgramNameLabel { get; set; }

        public bool IsSelectable { get; set; }

        public bool CrosEnabled { get; set; }

        public bool CrosVcAvailable { get; set; }

        /// <summary>
        /// Writes the fields in a fixed order that differs slightly from declaration order, with
        /// sound control before tinnitus.
        /// </summary>
        public override string ToString()
        {
            var s = new StringBuilder();
            s.Append($"Program {nameof(Id)}: {Id}; ");
            s.Append($"{nameof(IsVolumeControlAvailable)}: {IsVolumeControlAvailable} ;");
            s.Append($"{nameof(IsSoundControlAvailable)}: {IsSoundControlAvailable} ;");
            s.Append($"{nameof(SoundControlShape)}: {SoundControlShape} ;");
            s.Append($"{nameof(IsTinnitusVolumeControlAvailable)}: {IsTinnitusVolumeControlAvailable} ;");
            s.Append($"{nameof(ProgramNameLabel)}: {ProgramNameLabel}; ");
            s.Append($"{nameof(IsSelectable)}: {IsSelectable}; ");
            s.Append($"{nameof(CrosEnabled)}: {CrosEnabled}; ");
            s.Append($"{nameof(CrosVcAvailable)}: {CrosVcAvailable}; ");
            return s.ToString();
        }
    }
}
