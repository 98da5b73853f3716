/*
 * Microphone operation modes with explicit values grouped by region: None 0, fitting and demo
 * modes 1–20, calibration 21–24, test modes 25–31, and a further list at 32–34.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.MicMode
{
    public enum MicrophoneOperationMode
    {
        #region none
        /// <summary>
        /// Also the enum's default value, so an unset field reads as None.
        /// </summary>
        None = 0,

        #endregion

        #region Fitting/demo

        Disabled = 1,

        OmniSingle = 2,

        SpatialOmni = 3,

        SingleBinDirOmni = 4,

        DirStaticHP = 5,

        DirStaticFlat = 6,

        DirAdaptHP = 7,

        DirAdaptFlat = 8,

        AutoAdap = 9,

        AutoFix = 10,

        SelDir = 11,

        AutoSelDir = 12,

        NfcStatic = 13,

        NfcAdap = 14,

        AutoNfcAdap = 15,

        SlkStatic = 16,

        SlkAdap = 17,

        AutoSlkAdap = 18,

        AutoNfsSlkAdap = 19,

        AutoNfcSelDirAdap = 20,
        #endregion

        #region Calibration

        CalOmniF = 21,

        CalOmniR = 22,

        CalDualOmni = 23,

        CalDir = 24,
        #endregion

        #region Test

        TestDirHP = 25,

        TestDirFlat = 26,

        TestAntiCard = 27,

        TestCrosTDmic = 28,

        TestBinEightDirStatic = 29,

        TestBinEightOmniSingle = 30,

        TestWlaNoiser = 31,
        #endregion

        #region New List
        /// <summary>
        /// Sits after the test block, so selecting the fitting modes by the range 1–20 leaves out
        /// 32–34.
        /// </summary>
        SingleBinDirStatic = 32,

        SingleBinDirAdap = 33,

        AutoSingleBinDirAdap = 34,
        #endregion
    }
}
