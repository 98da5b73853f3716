namespace Foundation.Core
{
    /// <summary>
    /// Holds onboarding hint flags. Each one reads true until it is stored false, so every hint
    /// counts as showable on a fresh store.
    /// </summary>
    public class OnboardingSettings: PropertyStore
    {
        public bool CanShowSurroundScreenHint { get => Get(true); set => Set(value); }

        public bool CanShowSurroundHint { get => Get(true); set => Set(value); }

        public bool CanShowSpeakerTypeHint { get => Get(true); set => Set(value); }

        public bool CanShowEditEqualizerHint { get => Get(true); set => Set(value); }

        public bool CanShowBoomToggleHint { get => Get(true); set => Set(value); }
    }
}
