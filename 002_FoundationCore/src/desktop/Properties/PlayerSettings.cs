namespace Foundation.Core
{
    /// <summary>
    /// Holds player state in a PropertyStore. The flags read false and the play time reads 0 until
    /// set, while the volume reads 1 and the previous song index reads -1.
    /// </summary>
    public class PlayerSettings: PropertyStore
    {
        public bool IsPlayerPlaying { get => Get<bool>(); set => Set(value); }

        public bool IsShuffleOn { get => Get<bool>(); set => Set(value); }

        public bool IsMediaPlaying { get => Get<bool>(); set => Set(value); }

        public bool IsPlayPauseButtonEnabled { get => Get<bool>(); set => Set(value); }

        /// <summary>
        /// Get&lt;RepeatMode&gt;() with no argument gives the enum's zero value until a mode is
        /// stored.
        /// </summary>
        public RepeatMode RepeatMode { get => Get<RepeatMode>(); set => Set(value); }

        public double PlayerTime { get => Get<double>(0); set => Set(value); }

        public double PlayerVolume { get => Get<double>(1); set => Set(value); }

        public int PreviousSongIndex { get => Get<int>(-1); set => Set(value); }
    }
}
