/*
 * Declares audio effect settings as typed properties, each backed by the PropertyStore dictionary
 * under its own name. A property reads its stated default until a value has been stored. The
 * per-channel toggles all default to true. Of the effect toggles, only Is3DSurroundOn starts on.
 * Every numeric level defaults to 0, except BufferCount, which defaults to 40, and the five
 * per-channel spatial surround values, which default to 1.
 */
namespace Foundation.Core
{
    public class EffectSettings: PropertyStore
    {
        /// <summary>
        /// The default of 40 is not written to the store by reading it; it is only held in the
        /// dictionary once the setter runs.
        /// </summary>
        public double BufferCount { get => Get<double>(40); set => Set(value); }

        /// <summary>
        /// Is3DSurroundOn is the only effect toggle here whose default is true.
        /// </summary>
        public bool Is3DSurroundOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialSurroundOn { get => Get<bool>(false); set => Set(value); }

        public bool IsAmbienceOn { get => Get<bool>(false); set => Set(value); }

        public bool IsFidelityOn { get => Get<bool>(false); set => Set(value); }

        public bool IsNightModeOn { get => Get<bool>(false); set => Set(value); }

        public bool IsSpatialOn { get => Get<bool>(false); set => Set(value); }

        public bool IsPitchOn { get => Get<bool>(false); set => Set(value); }

        /// <summary>
        /// The channel switches from here through IsSpatialWooferOn default to true, so every
        /// channel reads as enabled until one is explicitly stored as false.
        /// </summary>
        public bool IsLeftFrontOn { get => Get<bool>(true); set => Set(value); }

        public bool IsRightFrontOn { get => Get<bool>(true); set => Set(value); }

        public bool IsTweeterOn { get => Get<bool>(true); set => Set(value); }

        public bool IsLeftSurroundOn { get => Get<bool>(true); set => Set(value); }

        public bool IsRightSurroundOn { get => Get<bool>(true); set => Set(value); }

        public bool IsWooferOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialCenterTopOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialLeftFrontOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialRightFrontOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialLeftSurroundOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialRightSurroundOn { get => Get<bool>(true); set => Set(value); }

        public bool IsSpatialWooferOn { get => Get<bool>(true); set => Set(value); }

        /// <summary>
        /// The effect levels from here through SpatialSurroundBassValue all read 0 until set.
        /// </summary>
        public double SurroundValue { get => Get<double>(0); set => Set(value); }

        public double SpatialSurroundValue { get => Get<double>(0); set => Set(value); }

        public double AmbienceValue { get => Get<double>(0); set => Set(value); }

        public double FidelityValue { get => Get<double>(0); set => Set(value); }

        public double NightModeValue { get => Get<double>(0); set => Set(value); }

        public double SpatialValue { get => Get<double>(0); set => Set(value); }

        public double PitchValue { get => Get<double>(0); set => Set(value); }

        public double PitchVerticalValue { get => Get<double>(0); set => Set(value); }

        public double PitchCircularValue { get => Get<double>(0); set => Set(value); }

        public double BassValue { get => Get<double>(0); set => Set(value); }

        public double SpatialSurroundBassValue { get => Get<double>(0); set => Set(value); }

        /// <summary>
        /// These five spatial surround channel values default to 1, unlike the other levels, which
        /// default to 0.
        /// </summary>
        public double SpatialSurroundLFValue { get => Get<double>(1); set => Set(value); }

        public double SpatialSurroundCTValue { get => Get<double>(1); set => Set(value); }

        public double SpatialSurroundRFValue { get => Get<double>(1); set => Set(value); }

        public double SpatialSurroundLSValue { get => Get<double>(1); set => Set(value); }

        public double SpatialSurroundRSValue { get => Get<double>(1); set => Set(value); }

        /// <summary>
        /// Get&lt;int&gt;() with no argument uses default(int), so PreAmp and BalanceValue read 0
        /// until stored.
        /// </summary>
        public int PreAmp { get => Get<int>(); set => Set(value); }
       
        public int BalanceValue { get => Get<int>(); set => Set(value); }
    }
}
