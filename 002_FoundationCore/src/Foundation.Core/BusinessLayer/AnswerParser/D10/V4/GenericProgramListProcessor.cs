/*
 * Appends three generic programs, labelled Cafe, Cinema and Conversation, to a program list whose
 * first entry is the universal program. The translator that maps program names to labels is
 * resolved from the service locator when the processor is constructed. AddGenericPrograms uses it
 * to recognise the universal program and then copies that program's settings into each new entry.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.PnlMapping;
using Foundation.Core.BusinessLayer.ServiceLocator;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V4
{
    public class GenericProgramListProcessor
    {
        #region Member valibales

        /// <summary>
        /// Maps a ProgramName to the label value stored in Program.ProgramNameLabel; used here only
        /// to recognise the universal program.
        /// </summary>
        private readonly IProgramNameToPnlTranslator _programNameToPnlTranslator;
        /// <summary>
        /// Number of programs appended. The label chain in AddGenericPrograms covers indexes 0 to 2
        /// only, so any extra program would keep its default label.
        /// </summary>
        private readonly int _numberOfGenericPrograms = 3;

        #endregion

        #region Constructors

        public GenericProgramListProcessor()
        {
            // Resolved at construction, so IProgramNameToPnlTranslator must be registered with the
            // locator before this processor is created.
            var locator = ServiceLocator.Locator.Current;
            _programNameToPnlTranslator = locator.Resolve<IProgramNameToPnlTranslator>();
        }

        #endregion

        /// <summary>
        /// Returns failure without changing the list when the list is null or its first entry is
        /// not the universal program. On success the list is extended in place.
        /// </summary>
        public EnumConfigFileMergeStatus AddGenericPrograms(ref IList<Program> programList)
        {
            if (programList == null)
            {
                return EnumConfigFileMergeStatus.ConfigMergeFailed;
            }

            // Index 0 is read with no count check, so the list must hold at least one entry.
            var universalProgram = programList[0];

            // The first entry counts as universal only if its ProgramID is 0 and its label equals
            // the translated Universal name.
            if ((universalProgram != null) && (universalProgram.ProgramID == 0)
                && (_programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Universal)
                    == universalProgram.ProgramNameLabel))
            {
                int programCount = programList.Count;

                for (int i = 0; i < _numberOfGenericPrograms; i++)
                {
                    Program newProgram = new Program();
                    // New IDs continue after the existing entries; with 4 programs, the new ones
                    // get IDs 4, 5 and 6.
                    newProgram.Id = programCount + i;
                    newProgram.ProgramID = programCount + i;
                    // Availability, routing and feature flags are copied from the universal
                    // program, so the generic programs behave like it.
                    newProgram.IsActive = universalProgram.IsActive;
                    newProgram.IsSelectable = universalProgram.IsSelectable;
                    newProgram.ExtAudioInput = universalProgram.ExtAudioInput;
                    newProgram.RcuMlx = universalProgram.RcuMlx;
                    newProgram.CrosEnabledLeft = universalProgram.CrosEnabledLeft;
                    newProgram.CrosEnabledRight = universalProgram.CrosEnabledRight;
                    newProgram.CrosVcAvailableLeft = universalProgram.CrosVcAvailableLeft;
                    newProgram.CrosVcAvailableRight = universalProgram.CrosVcAvailableRight;
                    newProgram.VcAvailable = universalProgram.VcAvailable;
                    newProgram.ScAvailable = universalProgram.ScAvailable;
                    newProgram.SoundControlShape = universalProgram.SoundControlShape;
                    newProgram.TinitusMaskerVcAvailable = universalProgram.TinitusMaskerVcAvailable;
                    newProgram.WlPhoneInput = universalProgram.WlPhoneInput;
                    newProgram.HiAudioShoe = universalProgram.HiAudioShoe;
                    newProgram.HiTelecoil = universalProgram.HiTelecoil;
                    newProgram.EqEnable = universalProgram.EqEnable;
                    // Left and right volume, sound control and tinnitus levels all start at 7,
                    // whatever the universal program holds.
                    newProgram.VcValueLeft = newProgram.VcValueRight = 7;
                    newProgram.ScValue = 7;
                    newProgram.TinnitusValueLeft = newProgram.TinnitusValueRight = 7;
                    newProgram.ProgramType = ProgramType.Generic;

                    // The loop index picks the label: 0 is Cafe, 1 is Cinema and 2 is
                    // Conversation.
                    if (i == 0)
                    {
                        newProgram.ProgramNameLabel = (int) GenericProgram.Cafe;
                    }
                    else if (1 == i)
                    {
                        newProgram.ProgramNameLabel = (int) GenericProgram.Cinema;
                    }
                    else if (2 == i)
                    {
                        newProgram.ProgramNameLabel = (int) GenericProgram.Conversation;
                    }
                    programList.Add(newProgram);
                }

                return EnumConfigFileMergeStatus.ConfigMergeSuccess;
            }

            return EnumConfigFileMergeStatus.ConfigMergeFailed;
        }
    }
}
