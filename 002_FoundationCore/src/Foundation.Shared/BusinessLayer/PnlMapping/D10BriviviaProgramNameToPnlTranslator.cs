/*
 * Translates a ProgramName into a fixed integer code for one device family by looking it up in a
 * table that each instance builds in its constructor. Names missing from the table yield -1, and
 * the optional firmware revision argument is accepted but never read.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;


namespace Foundation.Core.BusinessLayer.PnlMapping
{
    public class D10BriviviaProgramNameToPnlTranslator : IProgramNameToPnlTranslator
    {
        private readonly Dictionary<ProgramName, int> _d10BriviviaProgramNameToPnlMap;
        private const int InvalidPnl = -1;

        public D10BriviviaProgramNameToPnlTranslator()
        {
            // No two names share a number, and the codes run from 1 to 27; for example, Universal
            // gives 1 and MusicPlusHd gives 27.
            _d10BriviviaProgramNameToPnlMap = new Dictionary<ProgramName, int>
            {
                { ProgramName.AudioInput, 15 },
                { ProgramName.BluetoothPhone, 5 },
                { ProgramName.CrossPhone, 23 },
                { ProgramName.Dereverberation, 22 },
                { ProgramName.EasyTekFm, 18 },
                { ProgramName.HomeListening, 24 },
                { ProgramName.LiveListening, 25 },
                { ProgramName.InductionLoopT, 21 },
                { ProgramName.InductionLoopmT, 11 },
                { ProgramName.Music, 6 },
                { ProgramName.MusicPlusHd, 27 },
                { ProgramName.MakingMusic, 26 },
                { ProgramName.NoisyEnvironment, 2 },
                { ProgramName.OutdoorSport, 8 },
                { ProgramName.PhoneAcoustically, 3 },
                { ProgramName.PhoneMt, 19 },
                { ProgramName.PhonemT, 4 },
                { ProgramName.PhoneT, 20 },
                { ProgramName.Privacy, 9 },
                { ProgramName.StreamingAudio, 17 },
                { ProgramName.Stroll, 16 },
                { ProgramName.Tinnitus, 10 },
                { ProgramName.Tv, 7 },
                { ProgramName.Universal, 1 },
            };
        }

        public int TranslateNameToPnl(ProgramName programName, string firmwareRevision = null)
        {
            // Checking first avoids the KeyNotFoundException the indexer would throw, so a name
            // with no entry, such as EarProtection in this table, returns InvalidPnl instead.
            if (!_d10BriviviaProgramNameToPnlMap.ContainsKey(programName))
            {
                return InvalidPnl;
            }

            return _d10BriviviaProgramNameToPnlMap[programName];
        }
    }
}
