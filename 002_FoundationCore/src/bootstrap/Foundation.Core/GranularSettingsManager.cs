using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;

namespace Foundation.Core;

/// <summary>
/// Self-healing, atomically-written user-settings manager.
///
/// Guarantees:
///   * Every write is atomic: a uniquely-named temp file is written and then
///     moved over the primary path. A process crash mid-write leaves either the
///     previous file intact or a stray temp that is never consumed by readers.
///   * Every primary file has a rolling "<name>.bak" shadow (the last good file).
///   * Every save writes a timestamped history snapshot into a sibling
///     <c>config_history/</c> directory, pruned to a configurable rolling window.
///   * Loads are self-healing: a truncated/garbled/missing primary file falls back
///     to the <c>.bak</c> shadow, and if that is also unusable the supplied default
///     factory produces clean defaults that are then persisted (so the next load is
///     clean rather than failing indefinitely).
///
/// The type itself is mode-agnostic; callers pass the per-mode data directory
/// and the settings filename.
/// </summary>
public sealed class GranularSettingsManager
{
    /// <summary>Default rolling window of history snapshots retained per settings file.</summary>
    public const int DefaultMaxHistorySnapshots = 20;

    /// <summary>
    /// Shared defaults: reads match property names case-insensitively, and writes use camelCase and
    /// omit null members. A caller-supplied options object replaces all of these.
    /// </summary>
    private static readonly JsonSerializerOptions DefaultJsonOptions = new()
    {
        WriteIndented = true,
        PropertyNameCaseInsensitive = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    public string DataDirectory { get; }
    public string ConfigHistoryDirectory { get; }
    public int MaxHistorySnapshots { get; }

    public GranularSettingsManager(string dataDirectory, int maxHistorySnapshots = DefaultMaxHistorySnapshots)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(dataDirectory);
        DataDirectory = Path.GetFullPath(dataDirectory);
        ConfigHistoryDirectory = Path.Combine(DataDirectory, "config_history");
        // Zero or negative values become 1, so rotation always keeps at least the snapshot just
        // written.
        MaxHistorySnapshots = Math.Max(1, maxHistorySnapshots);

        // Both directories are created eagerly, so a location that cannot be created fails here
        // rather than on the first save.
        Directory.CreateDirectory(DataDirectory);
        Directory.CreateDirectory(ConfigHistoryDirectory);
    }

    public string ResolveSettingsPath(string fileName = "settings.json")
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName);
        return Path.Combine(DataDirectory, fileName);
    }

    /// <summary>
    /// Loads the settings file for <paramref name="fileName"/>. Never throws for a
    /// damaged or missing file: it self-heals via the <c>.bak</c> shadow and, as a
    /// last resort, via <paramref name="defaultFactory"/>, persisting whatever it
    /// produced so subsequent loads are clean.
    /// </summary>
    public SettingsLoadOutcome<T> LoadOrSelfHeal<T>(string fileName, Func<T> defaultFactory, JsonSerializerOptions? customOptions = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName);
        ArgumentNullException.ThrowIfNull(defaultFactory);

        JsonSerializerOptions opts = customOptions ?? DefaultJsonOptions;
        // A rooted name bypasses DataDirectory entirely; only relative names are placed under it.
        string primaryPath = Path.IsPathRooted(fileName) ? Path.GetFullPath(fileName) : ResolveSettingsPath(fileName);
        string bakPath = primaryPath + ".bak";

        if (File.Exists(primaryPath))
        {
            // Read and access failures are excluded from the catch below, so they propagate to the
            // caller. A locked or unreadable file is never treated as corrupt and never replaced
            // with defaults.
            try
            {
                string primaryJson = File.ReadAllText(primaryPath, Encoding.UTF8);
                // A blank file, or JSON that deserializes to null, leaves this block without
                // throwing and falls through to the backup path below rather than the corruption
                // handler.
                if (!string.IsNullOrWhiteSpace(primaryJson))
                {
                    T? parsed = JsonSerializer.Deserialize<T>(primaryJson, opts);
                    if (parsed is not null)
                    {
                        return new SettingsLoadOutcome<T>(parsed, LoadedFromPrimary: true, HealedFromBackup: false, CreatedDefault: false, DiagnosticWarning: null);
                    }
                }
            }
            catch (Exception primaryEx) when (primaryEx is not IOException and not UnauthorizedAccessException)
            {
                // On success the backup has already been copied over the primary, so the next load
                // reads the primary directly.
                if (TryRestoreFromBackup(primaryPath, bakPath, opts, out T? restored) && restored is not null)
                {
                    return new SettingsLoadOutcome<T>(restored, LoadedFromPrimary: false, HealedFromBackup: true, CreatedDefault: false,
                        DiagnosticWarning: $"Primary settings file '{Path.GetFileName(primaryPath)}' was corrupt ({primaryEx.Message}); self-healed from '.bak'.");
                }

                // Defaults are written back immediately so the next load does not repeat this
                // path.
                T cleanDefaults = defaultFactory();
                SaveAtomically(primaryPath, cleanDefaults, opts, recordSnapshot: true);
                return new SettingsLoadOutcome<T>(cleanDefaults, LoadedFromPrimary: false, HealedFromBackup: false, CreatedDefault: true,
                    DiagnosticWarning: $"Primary settings file '{Path.GetFileName(primaryPath)}' and backup were unreadable; initialized clean defaults.");
            }
        }

        // Reached when the primary is missing, blank or deserializes to null.
        if (File.Exists(bakPath) && TryRestoreFromBackup(primaryPath, bakPath, opts, out T? restoredFromBak) && restoredFromBak is not null)
        {
            return new SettingsLoadOutcome<T>(restoredFromBak, LoadedFromPrimary: false, HealedFromBackup: true, CreatedDefault: false,
                DiagnosticWarning: $"Primary settings file '{Path.GetFileName(primaryPath)}' was missing; restored from '.bak'.");
        }

        // First-run path: there is no file and no usable backup, so no warning is attached.
        T clean = defaultFactory();
        SaveAtomically(primaryPath, clean, opts, recordSnapshot: true);
        return new SettingsLoadOutcome<T>(clean, LoadedFromPrimary: false, HealedFromBackup: false, CreatedDefault: true, DiagnosticWarning: null);
    }

    /// <summary>
    /// Writes <paramref name="settingsObject"/> atomically: serialize → write to a
    /// uniquely-named temp file → roll <c>.bak</c> → move temp over primary.
    /// </summary>
    public void SaveAtomically<T>(string fileNameOrPath, T settingsObject, JsonSerializerOptions? customOptions = null, bool recordSnapshot = true)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileNameOrPath);
        ArgumentNullException.ThrowIfNull(settingsObject);

        JsonSerializerOptions opts = customOptions ?? DefaultJsonOptions;
        string primaryPath = Path.IsPathRooted(fileNameOrPath) ? Path.GetFullPath(fileNameOrPath) : ResolveSettingsPath(fileNameOrPath);

        string? directory = Path.GetDirectoryName(primaryPath);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        // The GUID suffix gives each save its own temp file, so concurrent saves of the same path
        // never write into one temp.
        string tempPath = $"{primaryPath}.{Guid.NewGuid():N}.tmp";
        string bakPath = primaryPath + ".bak";
        // Serializing before touching disk means a serializer exception leaves the primary, backup
        // and history unchanged.
        string json = JsonSerializer.Serialize(settingsObject, opts);

        try
        {
            File.WriteAllText(tempPath, json, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));

            if (File.Exists(primaryPath))
            {
                try
                {
                    // Taken before the move, so .bak holds the version that was primary just
                    // before this save.
                    File.Copy(primaryPath, bakPath, overwrite: true);
                }
                catch
                {
                    // Best-effort shadow rotation; never block the primary move.
                }
            }

            // Move is an atomic rename on the same volume on Windows (overwrite).
            const int Attempts = 3;
            // Three attempts, sleeping 15 ms and then 30 ms after the first two transient
            // failures. A third failure, or any other exception type, propagates.
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    File.Move(tempPath, primaryPath, overwrite: true);
                    break;
                }
                catch (Exception ex) when ((ex is IOException or UnauthorizedAccessException) && attempt < Attempts)
                {
                    Thread.Sleep(15 * attempt);
                }
            }

            // Recorded only after the move succeeded, so history never contains a payload that
            // failed to become primary.
            if (recordSnapshot)
            {
                WriteHistorySnapshotAndRotate(Path.GetFileName(primaryPath), json);
            }
        }
        finally
        {
            // The temp still exists only when the move did not happen; after a successful move the
            // temp name is gone.
            if (File.Exists(tempPath))
            {
                try { File.Delete(tempPath); } catch { }
            }
        }
    }

    /// <summary>Returns all retained history snapshot paths for a settings file, newest first.</summary>
    public IReadOnlyList<string> GetHistorySnapshots(string fileName = "settings.json")
    {
        // "settings.json" gives the prefix "settings_". Sorting by name yields newest first
        // because the stamp is fixed-width and ordered from year to millisecond.
        string prefix = Path.GetFileNameWithoutExtension(fileName) + "_";
        if (!Directory.Exists(ConfigHistoryDirectory))
        {
            return Array.Empty<string>();
        }

        return Directory.EnumerateFiles(ConfigHistoryDirectory, prefix + "*.json", SearchOption.TopDirectoryOnly)
            .OrderByDescending(p => p, StringComparer.OrdinalIgnoreCase)
            .ToList();
    }

    private void WriteHistorySnapshotAndRotate(string fileName, string jsonPayload)
    {
        try
        {
            Directory.CreateDirectory(ConfigHistoryDirectory);
            string logicalName = Path.GetFileNameWithoutExtension(fileName);
            string stamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss_fff");
            // Name shape: <logicalName>_<yyyyMMdd_HHmmss_fff>_<6 hex chars>.json. The random
            // suffix keeps two saves in the same millisecond from overwriting each other; their
            // relative order is arbitrary.
            string snapshotPath = Path.Combine(ConfigHistoryDirectory, $"{logicalName}_{stamp}_{Guid.NewGuid().ToString("N")[..6]}.json");
            File.WriteAllText(snapshotPath, jsonPayload, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));

            List<string> snapshots = Directory.EnumerateFiles(ConfigHistoryDirectory, logicalName + "_*.json", SearchOption.TopDirectoryOnly)
                .OrderByDescending(p => p, StringComparer.OrdinalIgnoreCase)
                .ToList();

            // The list is newest first, so indices from MaxHistorySnapshots on are the oldest.
            // With 20 kept and 23 present, indices 20–22 are deleted.
            for (int index = MaxHistorySnapshots; index < snapshots.Count; index++)
            {
                try { File.Delete(snapshots[index]); } catch { }
            }
        }
        catch
        {
            // History retention is best-effort and must never break a save.
        }
    }

    private static bool TryRestoreFromBackup<T>(string primaryPath, string bakPath, JsonSerializerOptions opts, out T? restored)
    {
        restored = default;
        if (!File.Exists(bakPath))
        {
            return false;
        }

        try
        {
            string bakJson = File.ReadAllText(bakPath, Encoding.UTF8);
            // Any read or parse failure is caught below and reported as false.
            restored = JsonSerializer.Deserialize<T>(bakJson, opts);
            if (restored is null)
            {
                return false;
            }

            // Promotes the backup to primary so the healed state persists.
            File.Copy(bakPath, primaryPath, overwrite: true);
            return true;
        }
        catch
        {
            return false;
        }
    }
}
