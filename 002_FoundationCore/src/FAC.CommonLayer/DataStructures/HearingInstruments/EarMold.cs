namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// EarMold Types
    /// </summary>
    public enum EarMoldType
    {
        /// <summary>
        /// None - DecTree
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Undetermined
        /// </summary>
        Undefined = 0x01,

        /// <summary>
        /// ERU No Ear mold
        /// </summary>
        EarMoldNone = 0x02,

        /// <summary>
        /// Ear Mold Short Tube
        /// </summary>
        EarMoldShort = 0x03,

        /// <summary>
        /// Ear Mold Long Tube
        /// </summary>
        EarMoldLong = 0x04,

        /// <summary>
        /// Ear Mold Short Tube with permanently attached ClicMold
        /// </summary>
        ClicMoldShort = 0x05,

        /// <summary>
        /// Ear Mold Long Tube with permanently attached S ClicMold
        /// </summary>
        RicSClicmoldLong = 0x06,

        /// <summary>
        /// Ear Mold Long Tube with permanently attached S ClicMold
        /// </summary>
        RicMClicmoldLong = 0x07,

        /// <summary>
        /// Ear Mold Long Tube with permanently attached S ClicMold
        /// </summary>
        RicPClicmoldLong = 0x08,

        /// <summary>
        /// Ear Mold Short Tube with permanently attached S ClicMold
        /// </summary>
        EarMoldSPLong = 0x09,

        /// <summary>
        /// Ear Mold DIC Tube
        /// </summary>
        EarMoldDic = 0x0A
    }
}
