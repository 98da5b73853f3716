namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Earhook Types
    /// </summary>
    public enum EarhookType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Undetermined
        /// </summary>
        Undefined = 0x01,

        /// <summary>
        /// Standard Earhook With Damper
        /// </summary>
        StandardEarhookWithDamper = 0x02,

        /// <summary>
        /// Standard Earhook Without Damper
        /// </summary>
        StandardEarhookWithoutDamper = 0x03,

        /// <summary>
        /// Life Tube
        /// </summary>
        LifeTube = 0x04,

        /// <summary>
        /// ERU Dome
        /// </summary>
        ERUDome = 0x05,

        /// <summary>
        /// ERU Click Mold
        /// </summary>
        ERUClickmold = 0x06,

        /// <summary>
        /// ERU Custom
        /// </summary>
        ERUCustom = 0x07,

        /// <summary>
        /// ITE Standard Receiver
        /// </summary>
        ITEStandardReceiver = 0x08,

        /// <summary>
        /// Small Earhook With Damper
        /// </summary>
        SmallEarhookWithDamper = 0x09,

        /// <summary>
        /// Small Earhook Without Damper
        /// </summary>
        SmallEarhookWithoutDamper = 0x0A,

        /// <summary>
        /// Flexible Earhook With Damper
        /// </summary>
        FlexibleEarhookWithDamper = 0x0B,

        /// <summary>
        /// ITE Dome
        /// </summary>
        ITEDome = 0x0C
    }
}
