namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Noise presets definitions
    /// </summary>
    public enum TinnitusNoisePreset
    {
        /// <summary>
        /// Custom preset for any noise type that does not match with the others
        /// </summary>
        StaticCustom = 0,

        /// <summary>
        /// White noise preset with the respective band levels
        /// </summary>
        StaticWhite = 1,

        /// <summary>
        /// Pink noise preset with the respective band levels
        /// </summary>
        StaticPink = 2,

        /// <summary>
        /// Speech like noise preset with the respective band levels
        /// </summary>
        StaticSpeech = 3,

        /// <summary>
        /// Highly tonal noise preset with the respective band levels
        /// </summary>
        StaticHighTone = 4,

        /// <summary>
        /// Brown noise preset with the respective band levels
        /// </summary>
        StaticBrown = 5,

        /// <summary>
        /// This option is used when the HI will play the dynamic noise
        /// </summary>
        Dynamic = 6
    }
}
