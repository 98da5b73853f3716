namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    /// <summary>
    /// Every property is a uint that defaults to 0, so a field that was never set cannot be told
    /// apart from a reported zero.
    /// </summary>
    public class SnapshotDto
    {
        /// <summary>
        /// Gets or sets the i_s_binaural_adaption.
        /// </summary>
        /// <value>
        /// The i_s_binaural_adaption.
        /// </value>
        public uint BinauralAdaption { get; set; }

        /// <summary>
        /// The mean and max are kept as separate values beside BinauralAdaption. Nothing here links
        /// them or checks that the mean is at most the max.
        /// </summary>
        public uint BinauralAdaptionMean { get; set; }

        /// <summary>
        /// Holds the same raw unit as the mean; no scaling is applied in this class.
        /// </summary>
        public uint BinauralAdaptionMax { get; set; }

        /// <summary>Gets or sets the classes.</summary>
        /// <value>The classes.</value>
        public uint Classes { get; set; }

        /// <summary>Gets or sets the class1.</summary>
        /// <value>The class1.</value>
        public uint Class1 { get; set; }

        /// <summary>Gets or sets the class2.</summary>
        /// <value>The class2.</value>
        public uint Class2 { get; set; }

        /// <summary>Gets or sets the class3.</summary>
        /// <value>The class3.</value>
        public uint Class3 { get; set; }

        /// <summary>Gets or sets the class4.</summary>
        /// <value>The class4.</value>
        public uint Class4 { get; set; }

        /// <summary>Gets or sets the class5.</summary>
        /// <value>The class5.</value>
        public uint Class5 { get; set; }

        /// <summary>Gets or sets the class6.</summary>
        /// <value>The class6.</value>
        public uint Class6 { get; set; }
        
        /// <summary>
        /// Noise values follow the same pattern as binaural adaption: a count or raw value, then
        /// its mean and max, each set on its own.
        /// </summary>
        public uint NoiseLevels { get; set; }

        public uint NoiseLevelMean { get; set; }

        /// <summary>
        /// Level mean and max in this class are uint, so any fractional part is lost before the
        /// value is stored here.
        /// </summary>
        public uint NoiseLevelMax { get; set; }

        /// <summary>Gets or sets the hp.</summary>
        /// <value>The hp.</value>
        public uint Hp { get; set; }

        /// <summary>Gets or sets the is_s_vu_levels.</summary>
        /// <value>The is_s_vu_levels.</value>
        public uint Levels { get; set; }

        /// <summary>Gets or sets the level mean.</summary>
        /// <value>The level mean.</value>
        public uint LevelMean { get; set; }

        /// <summary>Gets or sets the level maximum.</summary>
        /// <value>The level maximum.</value>
        public uint LevelMax { get; set; }

        /// <summary>
        /// Stored as received; this class does not interpret the value.
        /// </summary>
        public uint MiLinkStatus { get; set; }

        /// <summary>
        /// Gets or sets the i_s_mobility_class.
        /// </summary>
        /// <value>
        /// The i_s_mobility_class.
        /// </value>
        public uint MobilityClass { get; set; }
        
        /// <summary>
        /// Gets or sets NarrowFocusEffect.
        /// </summary>
        /// <value>
        /// The NarrowFocusEffect.
        /// </value>
        public uint NarrowFocusEffect { get; set; }

        /// <summary>
        /// Gets or sets the i_s_own_voice.
        /// </summary>
        /// <value>
        /// The i_s_own_voice.
        /// </value>
        public uint OwnVoice { get; set; }

        /// <summary>
        /// Gets or sets the i_r_walking.
        /// </summary>
        /// <value>
        /// The i_r_walking.
        /// </value>
        public uint WalkingDecision { get; set; }

        /// <summary>
        /// Gets or sets the i_s_wind_activity.
        /// </summary>
        /// <value>
        /// The i_s_wind_activity.
        /// </value>
        public uint WindActivity { get; set; }
        
        /// <summary>
        /// Typed as uint, so this property cannot hold a negative value.
        /// </summary>
        public uint EstimatedSnr { get; set; }
    }
}
