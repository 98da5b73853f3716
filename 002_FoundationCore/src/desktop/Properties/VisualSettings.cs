namespace Foundation.Core
{
    /// <summary>
    /// Holds the interface language and the window position. The language code reads "en-US" and
    /// everything else reads empty or 0 until set.
    /// </summary>
    public class VisualSettings: PropertyStore
    {
        public string Language { get => Get(""); set => Set(value); }

        public string LanguageCode { get => Get("en-US"); set => Set(value); }

        public int LanguageSelectedIndex { get => Get<int>(); set => Set(value); }

        public double Left { get => Get<double>(0); set => Set(value); }

        public double Top { get => Get<double>(0); set => Set(value); }
    }
}
