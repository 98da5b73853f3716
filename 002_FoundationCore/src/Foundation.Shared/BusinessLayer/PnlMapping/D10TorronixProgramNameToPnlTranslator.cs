/*
 * Translates a ProgramName into a fixed integer code for a second device family, using the same
 * lookup-or-minus-one scheme as the Brivivia translator but with its own table. The firmware
 * revision argument is ignored here as well.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.PnlMapping
{
    public class D10TorronixProgramNameToPnlTranslator : IProgramNameToPnlTranslator
    {
        private readonly Dictionary<ProgramName, int> _d10TorronixProgramNameToPnlMap;
        private const int InvalidPnl = -1;

        public D10TorronixProgramNameToPnlTranslator()
        {
            // This table differs from the Brivivia one: EarProtection is present as 11, the two
            // induction-loop names and Privacy are absent, and several shared names carry other
            // codes, e.g. CrossPhone is 29 instead of 23 and PhoneT is 4 instead of 20.
            _d10TorronixProgramNameToPnlMap = new Dictionary<ProgramName, int>
            {
                { ProgramName.AudioInput, 15 },
                { ProgramName.BluetoothPhone, 5 },
                { ProgramName.CrossPhone, 29 },
                { ProgramName.Dereverberation, 30 },
                { ProgramName.EasyTekFm, 18 },
                { ProgramName.EarProtection, 11 },
                { ProgramName.HomeListening, 28 },
                { ProgramName.LiveListening, 25 },
                { ProgramName.Music, 6 },
                { ProgramName.MusicPlusHd, 27 },
                { ProgramName.MakingMusic, 26 },
                { ProgramName.NoisyEnvironment, 2 },
                { ProgramName.OutdoorSport, 8 },
                { ProgramName.PhoneAcoustically, 3 },
                { ProgramName.PhoneMt, 19 },
                { ProgramName.PhonemT, 23 },
                { ProgramName.PhoneT, 4 },
                { ProgramName.StreamingAudio, 17 },
                { ProgramName.Stroll, 16 },
                { ProgramName.Tinnitus, 10 },
                { ProgramName.Tv, 7 },
                { ProgramName.Universal, 1 },
            };
        }

        public int TranslateNameToPnl(ProgramName programName, string firmwareRevision = null)
        {
            // Names without an entry, such as InductionLoopT or Privacy, return -1 rather than
            // throwing.
            if (!_d10TorronixProgramNameToPnlMap.ContainsKey(programName))
            {
                return InvalidPnl;
            }

            return _d10TorronixProgramNameToPnlMap[programName];
        }
    }
}
