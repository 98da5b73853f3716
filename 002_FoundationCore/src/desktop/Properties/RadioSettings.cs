namespace Foundation.Core
{
    /// <summary>
    /// Holds radio view state. The four flags read false and the options index reads -1 until they
    /// are set.
    /// </summary>
    public class RadioSettings: PropertyStore
    {
        public bool IsRadioSelected { get => Get<bool>(); set => Set(value); }

        public bool IsRadioPlayerOpen { get => Get<bool>(); set => Set(value); }

        public bool IsRadioPlaying { get => Get<bool>(); set => Set(value); }

        public bool RadioInformationShown { get => Get<bool>(); set => Set(value); }

        public int RadioOptionsSelectedIndex { get => Get<int>(-1); set => Set(value); }
    }
}
