namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Venting types
    /// </summary>
    public enum VentType
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Vent with venting 0.0 mm
        /// </summary>
        Vent_0_0mm,

        /// <summary>
        /// Vent with venting 0.8 mm
        /// </summary>
        Vent_0_8mm,

        /// <summary>
        /// Vent with venting 1.0 mm
        /// </summary>
        Vent_1_0mm,

        /// <summary>
        /// Vent with venting 1.3 mm
        /// </summary>
        Vent_1_3mm,

        /// <summary>
        /// Vent with venting 1.6 mm
        /// </summary>
        Vent_1_6mm,

        /// <summary>
        /// Vent with venting 2.0 mm
        /// </summary>
        Vent_2_0mm,

        /// <summary>
        /// Vent with venting 2.5 mm
        /// </summary>
        Vent_2_5mm,

        /// <summary>
        /// Vent with venting 3.0 mm
        /// </summary>
        Vent_3_0mm,

        /// <summary>
        /// Vent with venting Open Dome
        /// </summary>
        OpenDome_ITE,

        /// <summary>
        /// Vent with venting Closed Dome
        /// </summary>
        ClosedDome_ITE,

        /// <summary>
        /// Vent with venting Double Dome
        /// </summary>
        DoubleDome_ITE,

        /// <summary>
        /// Vent with venting Semi-open Dome (Tulip Dome)
        /// </summary>
        SemiOpenDome_TulipDome_ITE,

        /// <summary>
        /// Vent with venting Click Sleeve Vented
        /// </summary>
        ClickSleeve_Vented_ITE,

        /// <summary>
        /// Vent with venting Click Sleeve Unvented
        /// </summary>
        ClickSleeve_UnVented_ITE,

        /// <summary>
        /// Vent with venting Click Sleeve Semi mold
        /// </summary>
        ClickSleeve_Semi_ITE,

        /// <summary>
        /// Vent with venting Click Sleeve Vented
        /// </summary>
        ClickSleeve_Vented_RIC,

        /// <summary>
        /// Vent with venting Click Sleeve Unvented
        /// </summary>
        ClickSleeve_UnVented_RIC,

        /// <summary>
        /// Vent with venting Click Sleeve Semi mold
        /// </summary>
        ClickSleeve_Semi_RIC,

        /// <summary>
        /// Vent with venting Open Tip
        /// </summary>
        OpenTip,

        /// <summary>
        /// Vent with venting Closed Dome
        /// </summary>
        ClosedTip,

        /// <summary>
        /// Vent with venting Double Dome
        /// </summary>
        DoubleTip,

        /// <summary>
        /// Vent with venting Semi-open Dome (Tulip Dome)
        /// </summary>
        SemiOpenTip_TulipTip,

        /// <summary>
        /// Vent with venting Open Dome
        /// </summary>
        OpenDome,

        /// <summary>
        /// Vent with venting Closed Dome
        /// </summary>
        ClosedDome,

        /// <summary>
        /// Vent with venting Double Dome
        /// </summary>
        DoubleDome,

        /// <summary>
        /// Vent with venting Semi-open Dome (Tulip Dome)
        /// </summary>
        SemiOpenDome_TulipDome,

        /// <summary>
        /// Vent with the venting Open
        /// </summary>
        Vent_Open,

        /// <summary>
        /// Open Click Sleeve
        /// </summary>
        ClickSleeve_Open_ITE,

        /// <summary>
        /// Open Click Sleeve
        /// </summary>
        ClickSleeve_Open_RIC
    }

    /// <summary>
    /// Volume level alert status
    /// </summary>
    public enum VolumeLevelAlert
    {
        /// <summary>
        /// Low = 0 is the default, so an unset VolumeLevelAlert field reads as Low.
        /// </summary>
        Low,
        /// <summary>
        /// High = 1; no member stands for no alert.
        /// </summary>
        High
    }
}
