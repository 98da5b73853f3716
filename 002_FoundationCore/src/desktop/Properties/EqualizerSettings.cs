/*
 * Holds equalizer choices in a PropertyStore. The switches read false and the index reads 0 until
 * set, and the chosen equalizer name falls back to "Windows".
 */
namespace Foundation.Core
{
    public class EqualizerSettings : PropertyStore
    {
        public bool IsEqualizerOn { get => Get<bool>(); set => Set(value); }

        public bool IsAutoEqualizerOn { get => Get<bool>(); set => Set(value); }

        public bool IsAdvanced { get => Get<bool>(); set => Set(value); }

        /// <summary>
        /// Storing null here makes the getter return "Windows" again, because Get only returns
        /// stored values that match the type.
        /// </summary>
        public string SelectedEqualizerName { get => Get<string>("Windows"); set => Set(value); }

        public string AutoEQSelectedHeadphone { get => Get<string>(""); set => Set(value); }

        public int EqualizerSelectedIndex { get => Get<int>(0); set => Set(value); }

        public bool SelectAllEqualizers { get => Get<bool>(false); set => Set(value); }
    }
}
