/*
 * Maps program names to fixed PNL numbers using the table that ProgramNameToPnlTranslator chooses
 * for firmware 7.0 or higher. A name missing from the table gives -1, and the firmware argument
 * plays no part in the lookup.
 */
#region

using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;

#endregion

namespace Foundation.Core.BusinessLayer.PnlMapping
{
    public class D11ProgramNameToPnlTranslator : IProgramNameToPnlTranslator
    {
        /// <summary>
        /// 22 entries whose values cover 0 through 21, each value used once; keep that in mind when
        /// adding a name.
        /// </summary>
        private readonly Dictionary<ProgramName, int> _d11BriviviaProgramNameToPnlMap;
        private const int InvalidPnl = -1;

        public D11ProgramNameToPnlTranslator()
        {
            _d11BriviviaProgramNameToPnlMap = new Dictionary<ProgramName, int>
            {
                {ProgramName.Dereverberation, 4},
                {ProgramName.EarProtection,   21},
                {ProgramName.HomeListening,   10},
                {ProgramName.LiveListening,   11},
                {ProgramName.InductionLoopT,  20},
                {ProgramName.InductionLoopmT, 19},
                {ProgramName.Music,           9},
                {ProgramName.MusicPlusHd,     13},
                {ProgramName.MakingMusic,     12},
                {ProgramName.NoisyEnvironment,2},
                {ProgramName.OutdoorSport,    5},
                {ProgramName.Off,             0},
                {ProgramName.PhoneAcoustically,3},
                {ProgramName.PhoneMt,           17},
                {ProgramName.PhonemT,           16},
                {ProgramName.PhoneT,            18},
                {ProgramName.Privacy,         8},
                {ProgramName.Stroll,          6},
                {ProgramName.Tinnitus,        14},
                {ProgramName.TwinPhone,       15},
                {ProgramName.Tv,              7},
                {ProgramName.Universal,       1}
            };
        }

        /// <summary>
        /// For example, Tv gives 7 and Off gives 0, while a name absent from the map gives -1.
        /// </summary>
        public int TranslateNameToPnl(ProgramName programName, string firmwareRevision = null)
        {
            if (!_d11BriviviaProgramNameToPnlMap.ContainsKey(programName))
            {
                return InvalidPnl;
            }

            return _d11BriviviaProgramNameToPnlMap[programName];
        }
    }
}
