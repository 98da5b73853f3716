/*
 * Serves hearing programs from an in-memory list instead of stored data, and seeds that list with
 * a fixed demo set chosen by the application brand. The first constructor call that finds the
 * shared static list empty fills it through one of the three init methods. Each init method builds
 * Program objects and asks the injected translator for the label of each Real program. Every
 * instance then reads and edits that single list, so saves and deletes made through one instance
 * show up in all others. Lookups, updates and deletes all match on Id, and emptying the list lets
 * the next new instance seed it again.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.PnlMapping;

namespace Foundation.Core.DataAccessLayer
{
    /// <summary>
    /// All state lives in the static list, so nothing written through this repository outlasts the
    /// running process.
    /// </summary>
    public class ProgramDemoRepository : IProgramRepository
    {
        /// <summary>
        /// Read only while seeding, to turn ProgramName values into the values stored in
        /// ProgramNameLabel for Real programs.
        /// </summary>
        private readonly IProgramNameToPnlTranslator _programNameToPnlTranslator;
        /// <summary>
        /// Static, so every instance shares it. It is initialised as a List&lt;Program&gt; and
        /// never reassigned, which is what makes the casts to List&lt;Program&gt; in the lookup
        /// methods valid.
        /// </summary>
        private static readonly IList<Program> ProgramList = new List<Program>();

        /// <summary>
        /// The translator is stored before any seeding because the init methods call it. A later
        /// instance built while the list already holds programs only stores its translator, and
        /// seeds nothing.
        /// </summary>
        public ProgramDemoRepository(IProgramNameToPnlTranslator programNameToPnlTranslator)
        {
            _programNameToPnlTranslator = programNameToPnlTranslator;
            // Any content at all, even a single saved program, skips seeding, so demo programs are
            // never added twice.
            if (ProgramList.Count > 0)
                return;
            // The brand picks the seed set. Any brand other than the three named falls back to the
            // Brivivia set, so an unrecognised brand still gets programs.
            if (EnumBrand.Brivivia == AppData.ApplicationBrand)
                InitBriviviaDemoPrograms();
            else if (EnumBrand.Torronix == AppData.ApplicationBrand)
                InitTorronixDemoPrograms();
            else if (EnumBrand.AudioService == AppData.ApplicationBrand)
                InitAudioServiceDemoPrograms();
            else
                InitBriviviaDemoPrograms();
        }

        /// <summary>
        /// Linear search on Id, not on list position or ProgramID. It yields default(Program) when
        /// nothing matches, for example GetProgram(8) after Torronix seeding, whose Ids run only
        /// from 0 to 7.
        /// </summary>
        public Program GetProgram(int id)
        {
            return ((List<Program>)ProgramList).Find(p => p.Id == id);
        }

        /// <summary>
        /// Returns the live shared list, not a copy, so a caller that adds to or removes from the
        /// result changes what every instance and every later GetProgram call sees.
        /// </summary>
        public IList<Program> GetPrograms()
        {
            return ProgramList;
        }

        /// <summary>
        /// Acts as an upsert keyed on Id: a matching entry is replaced in place and keeps its
        /// position, otherwise the item is appended. Example: after Brivivia seeding, saving Id 3
        /// overwrites index 3, while saving Id 20 appends at index 9.
        /// </summary>
        public int SaveProgram(Program item, bool defaultItem = false)
        {
            // FindIndex returns -1 when no Id matches, which sends the item to the append branch.
            int index = ((List<Program>)ProgramList).FindIndex(p => p.Id == item.Id);
            if (index >= 0)
                ProgramList[index] = item;
            else
                ProgramList.Add(item);
            // The result is 1 whether the item replaced an entry or was appended, so callers
            // cannot tell the two cases apart from it.
            return 1;
        }

        /// <summary>
        /// Removes only the first program whose Id matches, and reports 1 on a removal or 0 when
        /// the Id is absent.
        /// </summary>
        public int DeleteProgram(int id)
        {
           
            int returnValue = 0;
            int index = ((List<Program>)ProgramList).FindIndex(p => p.Id == id);
            if (index >= 0)
            {
                // Later entries shift down one slot, so list index and Id stop lining up. For
                // example, deleting Id 2 from the Brivivia seed moves Id 3 to index 2. GetProgram
                // is unaffected because it searches by Id.
                ProgramList.RemoveAt(index);
                returnValue = 1;
            }
            return returnValue;
            
        }

        /// <summary>
        /// Empties the shared list for every instance and returns 0 however many programs were
        /// removed.
        /// </summary>
        public int DeleteAllPrograms()
        {
          
            // Because the constructor seeds only an empty list, the next new instance refills it
            // with the current brand's demo set.
            ProgramList.Clear();
            return 0;
            
        }

        /// <summary>
        /// Brivivia set: nine programs with Ids 0 to 8 and ProgramID equal to Id. Ids 0 to 5 are
        /// Real with translated labels, and Ids 6 to 8 are Generic with fixed labels. The tinnitus
        /// masker volume control is enabled on Ids 0, 4, 6, 7 and 8.
        /// </summary>
        private void InitBriviviaDemoPrograms()
        {
            // Every seeded program in all three sets starts active and selectable, with both
            // volume values at 7 and ScValue at 0. Tinnitus values are set only where an entry
            // lists them, and other entries keep Program's defaults.
            Program program0 = new Program
            {
                Id = 0, ProgramID = 0,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, TinitusMaskerVcAvailable = true, ScAvailable = true,
                VcValueLeft = 7, VcValueRight = 7, TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Universal),
                ProgramType = ProgramType.Real
            };
            // Programs are appended in Id order, so right after seeding each program's list index
            // equals its Id.
            ProgramList.Add(program0);

            Program program1 = new Program
            {
                Id = 1, ProgramID = 1,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.NoisyEnvironment),
                ProgramType = ProgramType.Real
            };

            ProgramList.Add(program1);

            // Ids 1 to 3 and 5 differ only in their translated label and leave the masker control
            // off.
            Program program2 = new Program
            {
                Id = 2, ProgramID = 2,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Dereverberation),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program2);

            Program program3 = new Program
            {
                Id = 3, ProgramID = 3,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.HomeListening),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program3);

            // Apart from Id 0, this is the only Real Brivivia entry that enables the masker
            // control and sets tinnitus values.
            Program program4 = new Program
            {
                Id = 4, ProgramID = 4,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = true,
                VcValueLeft = 7, VcValueRight = 7, TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Tinnitus),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program4);

            Program program5 = new Program
            {
                Id = 5, ProgramID = 5,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Tv),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program5);

            // Generic entries take literal label values 100, 101 and 102 instead of going through
            // the translator.
            Program program6 = new Program
            {
                Id = 6, ProgramID = 6,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, TinitusMaskerVcAvailable = true, ScAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 100,
                ProgramType = ProgramType.Generic
            };
            // With Id 6 added, the Brivivia set has seven entries, and the masker control is
            // enabled on Ids 0, 4 and 6 so far.
            ProgramList.Add(program6);

            Program program7 = new Program
            {
                Id = 7, ProgramID = 7,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, TinitusMaskerVcAvailable = true, ScAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 101,
                ProgramType = ProgramType.Generic
            };
            ProgramList.Add(program7);

            Program program8 = new Program
            {
                Id = 8, ProgramID = 8,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, TinitusMaskerVcAvailable = true, ScAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 102,
                ProgramType = ProgramType.Generic
            };
            // The Brivivia list ends with nine entries, at indices 0 to 8.
            ProgramList.Add(program8);
        }

        /// <summary>
        /// Torronix set: eight programs with Ids 0 to 7. The Real entries 0 to 4 use MusicPlusHd
        /// where Brivivia uses HomeListening, and they include no Tinnitus program. The masker
        /// control is disabled on every entry.
        /// </summary>
        private void InitTorronixDemoPrograms()
        {
            Program program0 = new Program
            {
                Id = 0, ProgramID = 0,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Universal),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program0);

            Program program1 = new Program
            {
                Id = 1, ProgramID = 1,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.NoisyEnvironment),
                ProgramType = ProgramType.Real
            };

            ProgramList.Add(program1);

            Program program2 = new Program
            {
                Id = 2, ProgramID = 2,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Dereverberation),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program2);

            Program program3 = new Program
            {
                Id = 3, ProgramID = 3,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.MusicPlusHd),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program3);

            // Tv sits at Id 4 here rather than Id 5, because this set has no Tinnitus entry.
            Program program4 = new Program
            {
                Id = 4, ProgramID = 4,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Tv),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program4);

            // The Generic block starts one Id earlier than in the other sets, so labels 100 to 102
            // land on Ids 5 to 7. These entries set tinnitus values of 7 even though the masker
            // flag is false.
            Program program5 = new Program
            {
                Id = 5, ProgramID = 5,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 100,
                ProgramType = ProgramType.Generic
            };
            ProgramList.Add(program5);

            Program program6 = new Program
            {
                Id = 6, ProgramID = 6,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 101,
                ProgramType = ProgramType.Generic
            };
            ProgramList.Add(program6);

            Program program7 = new Program
            {
                Id = 7, ProgramID = 7,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 102,
                ProgramType = ProgramType.Generic
            };
            // The Torronix list ends with eight entries, so any GetProgram call with Id 8 or
            // higher finds nothing.
            ProgramList.Add(program7);
        }

        /// <summary>
        /// AudioService set: nine programs with the same Id layout as Brivivia, except that Id 3 is
        /// MusicPlusHd rather than HomeListening. The masker control is enabled on Ids 0, 4, 6, 7
        /// and 8.
        /// </summary>
        private void InitAudioServiceDemoPrograms()
        {
            // The Universal entry here also enables the masker control and sets both tinnitus
            // values to 7.
            Program program0 = new Program
            {
                Id = 0, ProgramID = 0,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Universal),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program0);

            Program program1 = new Program
            {
                Id = 1, ProgramID = 1,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.NoisyEnvironment),
                ProgramType = ProgramType.Real
            };

            ProgramList.Add(program1);

            Program program2 = new Program
            {
                Id = 2, ProgramID = 2,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Dereverberation),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program2);

            Program program3 = new Program
            {
                Id = 3, ProgramID = 3,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.MusicPlusHd),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program3);

            // The Tinnitus program at Id 4 enables the masker control and sets tinnitus values, as
            // in the Brivivia set.
            Program program4 = new Program
            {
                Id = 4, ProgramID = 4,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Tinnitus),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program4);

            Program program5 = new Program
            {
                Id = 5, ProgramID = 5,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = false,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                ProgramNameLabel = _programNameToPnlTranslator.TranslateNameToPnl(ProgramName.Tv),
                ProgramType = ProgramType.Real
            };
            ProgramList.Add(program5);

            // Ids 6 to 8 repeat the Brivivia Generic entries, with literal labels 100 to 102 and
            // the masker control enabled.
            Program program6 = new Program
            {
                Id = 6, ProgramID = 6,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 100,
                ProgramType = ProgramType.Generic
            };
            ProgramList.Add(program6);

            Program program7 = new Program
            {
                Id = 7, ProgramID = 7,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 101,
                ProgramType = ProgramType.Generic
            };
            ProgramList.Add(program7);

            Program program8 = new Program
            {
                Id = 8, ProgramID = 8,
                IsActive = true, IsSelectable = true,
                VcAvailable = true, ScAvailable = true,
                TinitusMaskerVcAvailable = true,
                VcValueLeft = 7, VcValueRight = 7,
                ScValue = 0,
                TinnitusValueLeft = 7, TinnitusValueRight = 7,
                ProgramNameLabel = 102,
                ProgramType = ProgramType.Generic
            };
            // The AudioService list ends with nine entries, at indices 0 to 8.
            ProgramList.Add(program8);
        }
    }
}
