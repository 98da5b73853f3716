namespace Foundation.Core;

/// <summary>
/// Result of loading versioned JSON settings with last-known-good backup healing.
/// </summary>
public sealed record SettingsLoadOutcome<T>(
    T Value,
    bool LoadedFromPrimary,
    bool HealedFromBackup,
    bool CreatedDefault,
    string? DiagnosticWarning = null);
