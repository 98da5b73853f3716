/*
 * Stores a sandboxed registry of three hives (HKCU, HKLM, HKCR) as subkey and value dictionaries
 * in one JSON file, and implements the IPlatformRegistry calls on top of it. Every public call
 * goes through ExecuteLocked. It takes a named mutex and then a PID lockfile, reloads the whole
 * document from disk (or its .bak, or an empty set), runs the call's lambda against the in-memory
 * dictionaries, and rewrites the file for mutating calls. Nothing is cached between calls, so each
 * operation sees the latest state written by any process. Values are coerced to one canonical CLR
 * type per kind both when set and when loaded.
 */
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Foundation.Core;

/// <summary>
/// File-backed <see cref="IPlatformRegistry"/> for the sandbox overlay, persisted as
/// registry-hive.v1.json.
///
/// Durability: write-temp-then-atomic-move with a .bak next to the hive file, backed by a
/// cross-process mutex + PidSafeLockfile.
/// </summary>
public sealed class JsonHivePlatformRegistry : IPlatformRegistry
{
    public const string SchemaUri = "https://schemas.local/registry-hive.v1.json";
    public const int CurrentSchemaVersion = 1;

    /// <summary>
    /// Only these codes are read from the file and written back, so any other hive name in the JSON
    /// is dropped on the next save.
    /// </summary>
    private static readonly string[] HiveCodes = { "HKCU", "HKLM", "HKCR" };
    /// <summary>
    /// Case-insensitive property matching lets files with differently cased property names still
    /// load.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOpts = new()
    {
        WriteIndented = true,
        PropertyNameCaseInsensitive = true,
    };

    /// <summary>
    /// One budget shared by the mutex wait and the lockfile retry loop, since both are measured
    /// from the same stopwatch.
    /// </summary>
    private readonly TimeSpan _lockTimeout;

    public string HiveFilePath { get; }
    public string BackupFilePath { get; }
    public string SandboxRoot { get; }
    public string LockFilePath { get; }
    public string MutexName { get; }

    public JsonHivePlatformRegistry(string hiveFilePath, string? sandboxRoot = null,
        string? lockFilePath = null, TimeSpan? lockTimeout = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(hiveFilePath);
        // A full path makes the derived mutex name and backup path the same whichever relative
        // path a caller passes.
        HiveFilePath = Path.GetFullPath(hiveFilePath);
        BackupFilePath = HiveFilePath + ".bak";

        var hiveDir = Path.GetDirectoryName(HiveFilePath);
        // The default sandbox root is the hive file's grandparent. For example,
        // C:\sb\state\registry-hive.v1.json gives hiveDir C:\sb\state and root C:\sb, falling back
        // to hiveDir or the app base directory when there is no parent.
        var parentDir = !string.IsNullOrEmpty(hiveDir) ? Path.GetDirectoryName(hiveDir) : null;
        SandboxRoot = string.IsNullOrWhiteSpace(sandboxRoot)
            ? parentDir ?? hiveDir ?? AppContext.BaseDirectory
            : SandboxEnvironmentSeam.NormalizePath(sandboxRoot);

        LockFilePath = !string.IsNullOrWhiteSpace(lockFilePath)
            ? Path.GetFullPath(lockFilePath)
            : Path.Combine(SandboxRoot, "locks", "registry.hive.lock");

        // The name takes the first eight hex characters of a SHA-256 of the lowercased full path.
        // Paths differing only in case therefore share one mutex, and every instance pointing at
        // the same file contends on it.
        MutexName = "Local\\FoundationSandboxReg_" +
                    Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(HiveFilePath.ToLowerInvariant())))[..8].ToLowerInvariant();
        _lockTimeout = lockTimeout ?? TimeSpan.FromSeconds(10);
    }

    public void EnsureInitialized()
    {
        // The no-op action with saveAfter true forces a load-then-save. A missing or unreadable
        // file is written as empty hives, and an existing one is rewritten in normalized form,
        // refreshing the .bak.
        ExecuteLocked<bool>(saveAfter: true, _ => true);
    }

    public bool SubKeyExists(PlatformRegistryHive hive, string subKeyPath)
    {
        return ExecuteLocked(false, hives =>
        {
            var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
            var code = PlatformRegistryNaming.ToHiveCode(hive);
            // A subkey counts as existing if it is stored itself or if any stored path lies
            // beneath it. If only A\B\C is stored, A and A\B both report true.
            return hives[code].ContainsKey(norm) ||
                   hives[code].Keys.Any(k => k.StartsWith(norm + "\\", StringComparison.OrdinalIgnoreCase));
        });
    }

    public void CreateSubKey(PlatformRegistryHive hive, string subKeyPath)
    {
        ExecuteLocked(true, hives =>
        {
            var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
            var code = PlatformRegistryNaming.ToHiveCode(hive);
            // TryAdd leaves an existing subkey's values untouched, but the file is still rewritten
            // because saveAfter is true.
            return hives[code].TryAdd(norm, new Dictionary<string, PlatformRegistryValue>(StringComparer.OrdinalIgnoreCase));
        });
    }

    public bool DeleteSubKeyTree(PlatformRegistryHive hive, string subKeyPath, bool throwOnMissingSubKey = false)
    {
        var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
        var code = PlatformRegistryNaming.ToHiveCode(hive);
        return ExecuteLocked(true, hives =>
        {
            // The trailing backslash keeps a delete of A\B from also removing the sibling A\Bc.
            var prefix = norm + "\\";
            var keysToRemove = hives[code].Keys
                .Where(k => string.Equals(k, norm, StringComparison.OrdinalIgnoreCase) ||
                            k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                .ToList();
            if (keysToRemove.Count == 0)
            {
                // Throwing inside the action aborts ExecuteLocked before SaveHiveAtomically, so
                // the file is left unchanged.
                if (throwOnMissingSubKey)
                    throw new ArgumentException($"Registry subkey '{norm}' does not exist.", nameof(subKeyPath));
                return false;
            }
            foreach (var k in keysToRemove)
                hives[code].Remove(k);
            return true;
        });
    }

    public PlatformRegistryValue? GetValue(PlatformRegistryHive hive, string subKeyPath, string valueName)
    {
        return ExecuteLocked<PlatformRegistryValue?>(false, hives =>
        {
            var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
            var code = PlatformRegistryNaming.ToHiveCode(hive);
            // A null value name is looked up as the empty name. The stored value instance itself
            // is returned.
            return hives[code].TryGetValue(norm, out var subKey) &&
                   subKey.TryGetValue(valueName ?? string.Empty, out var val)
                ? val
                : null;
        });
    }

    public void SetValue(PlatformRegistryHive hive, string subKeyPath, string valueName, object? value,
        PlatformRegistryValueKind valueKind = PlatformRegistryValueKind.String)
    {
        // Wrapping into a one-entry SetValues sends the single value through the same
        // normalization and create-if-missing path.
        SetValues(hive, subKeyPath, new Dictionary<string, PlatformRegistryValue>
        {
            [valueName ?? string.Empty] = new(valueKind, value),
        });
    }

    public void SetValues(PlatformRegistryHive hive, string subKeyPath,
        IReadOnlyDictionary<string, PlatformRegistryValue> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
        var code = PlatformRegistryNaming.ToHiveCode(hive);
        ExecuteLocked(true, hives =>
        {
            // A missing subkey is created on demand. Values not named in the input keep their
            // current data, and each written value is coerced by NormalizeTypedValue.
            if (!hives[code].TryGetValue(norm, out var subKey))
                hives[code][norm] = subKey = new Dictionary<string, PlatformRegistryValue>(StringComparer.OrdinalIgnoreCase);
            foreach (var kv in values)
                subKey[kv.Key] = NormalizeTypedValue(kv.Value.Kind, kv.Value.Data);
            return true;
        });
    }

    public bool DeleteValue(PlatformRegistryHive hive, string subKeyPath, string valueName,
        bool throwOnMissingValue = false)
    {
        var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
        var code = PlatformRegistryNaming.ToHiveCode(hive);
        var name = valueName ?? string.Empty;
        return ExecuteLocked(true, hives =>
        {
            // The file is rewritten even when nothing was removed, unless the throw path aborts
            // the save.
            if (hives[code].TryGetValue(norm, out var subKey) && subKey.Remove(name))
                return true;
            if (throwOnMissingValue)
                throw new ArgumentException($"Registry value '{name}' does not exist under '{norm}'.", nameof(valueName));
            return false;
        });
    }

    public IReadOnlyList<string> GetSubKeyNames(PlatformRegistryHive hive, string subKeyPath)
    {
        return ExecuteLocked(false, hives =>
        {
            var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
            var prefix = norm + "\\";
            var code = PlatformRegistryNaming.ToHiveCode(hive);
            // Child names are derived from stored descendant paths, so implicit intermediate keys
            // appear too. With A\B\C and A\D stored, listing A maps B\C to B and D to D, then
            // de-duplicates and sorts case-insensitively to give B, D.
            return hives[code].Keys
                .Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                .Select(k =>
                {
                    var relative = k[prefix.Length..];
                    var split = relative.IndexOf('\\');
                    return split >= 0 ? relative[..split] : relative;
                })
                .Where(c => !string.IsNullOrEmpty(c))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(c => c, StringComparer.OrdinalIgnoreCase)
                .ToArray();
        });
    }

    public IReadOnlyList<string> GetValueNames(PlatformRegistryHive hive, string subKeyPath)
    {
        // Names come back in the copied dictionary's enumeration order, not sorted.
        return GetValues(hive, subKeyPath).Keys.ToArray();
    }

    public IReadOnlyDictionary<string, PlatformRegistryValue> GetValues(PlatformRegistryHive hive, string subKeyPath)
    {
        return ExecuteLocked(false, hives =>
        {
            var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
            var code = PlatformRegistryNaming.ToHiveCode(hive);
            // A missing subkey yields an empty dictionary rather than null. The result is a new
            // dictionary, so adding or removing entries does not touch the loaded hive.
            return !hives[code].TryGetValue(norm, out var subKey)
                ? new Dictionary<string, PlatformRegistryValue>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, PlatformRegistryValue>(subKey, StringComparer.OrdinalIgnoreCase);
        });
    }

    // ------------------------------------------------------------------
    // cross-process lock + reload envelope
    // ------------------------------------------------------------------

    private T ExecuteLocked<T>(bool saveAfter, Func<Dictionary<string, Dictionary<string, Dictionary<string, PlatformRegistryValue>>>, T> action)
    {
        // The order is fixed: mutex, then lockfile, then load, action and optional save. Both
        // locks are held across the read-modify-write, so concurrent writers cannot interleave.
        using var m = new Mutex(false, MutexName);
        bool mutexHeld = false;
        var sw = Stopwatch.StartNew();
        try
        {
            // An abandoned mutex is still granted to this caller, so it is treated as acquired.
            try { mutexHeld = m.WaitOne(_lockTimeout); }
            catch (AbandonedMutexException) { mutexHeld = true; }
            if (!mutexHeld)
                throw new TimeoutException($"Timed out acquiring sandbox registry mutex '{MutexName}'.");

            // The lockfile is disposed when the try block ends, which happens before the finally
            // releases the mutex.
            using var lockfile = AcquireLockWithBackoff(sw);
            // Load falls back from the primary file to the backup, and then to empty hives. When
            // both files are unreadable, a mutating call saves an empty set over them.
            var hives = TryLoad(HiveFilePath) ?? TryLoad(BackupFilePath) ?? CreateEmptyHives();
            var result = action(hives);
            if (saveAfter)
                SaveHiveAtomically(hives);
            return result;
        }
        finally
        {
            // Release failures are swallowed so they cannot mask an exception from the action.
            if (mutexHeld) { try { m.ReleaseMutex(); } catch { /* ignore */ } }
        }
    }

    private PidSafeLockfile AcquireLockWithBackoff(Stopwatch sw)
    {
        // The sleep grows by 15 ms per attempt and is capped at 100 ms: 15, 30, 45, 60, 75, 90,
        // then 100 for each later attempt.
        int attempt = 0;
        while (true)
        {
            try
            {
                // IO and access errors while taking the lockfile count as contention and are
                // retried. Any other exception propagates.
                if (PidSafeLockfile.TryAcquire(LockFilePath, "foundation-sandbox", "registry-hive",
                        out var pidLock, out _) && pidLock != null)
                    return pidLock;
            }
            catch (IOException) { /* retry */ }
            catch (UnauthorizedAccessException) { /* retry */ }

            // The stopwatch started before the mutex wait, so time spent waiting for the mutex
            // reduces what is left for the lockfile.
            if (sw.Elapsed >= _lockTimeout)
                throw new TimeoutException($"Timed out acquiring sandbox registry lockfile '{LockFilePath}'.");

            Thread.Sleep(Math.Min(100, 15 * (attempt + 1)));
            attempt++;
        }
    }

    private static Dictionary<string, Dictionary<string, Dictionary<string, PlatformRegistryValue>>>? TryLoad(string path)
    {
        // Null, rather than an exception, lets ExecuteLocked move on to the backup or to empty
        // hives.
        if (!File.Exists(path))
            return null;

        try
        {
            var raw = File.ReadAllText(path, Encoding.UTF8);
            var dto = string.IsNullOrWhiteSpace(raw) ? null : JsonSerializer.Deserialize<HiveDocumentDto>(raw, JsonOpts);
            // An empty or whitespace file, or a document without registryHives, counts as
            // unreadable.
            if (dto?.RegistryHives is null)
                return null;

            var hives = CreateEmptyHives();
            foreach (var code in HiveCodes)
            {
                if (dto.RegistryHives.TryGetValue(code, out var subKeys) && subKeys is not null)
                {
                    foreach (var subKeyEntry in subKeys)
                    {
                        var row = new Dictionary<string, PlatformRegistryValue>(StringComparer.OrdinalIgnoreCase);
                        if (subKeyEntry.Value is not null)
                        {
                            foreach (var valEntry in subKeyEntry.Value)
                            {
                                var kind = PlatformRegistryNaming.ParseKindCode(valEntry.Value?.RegistryValueKind);
                                // A null entry becomes a default JsonElement, whose Undefined kind
                                // makes ParseData return null. Normalization then stores the
                                // kind's empty value, such as 0 or an empty string.
                                row[valEntry.Key] = NormalizeTypedValue(kind, ParseData(kind, valEntry.Value?.RegistryValueData ?? default));
                            }
                        }
                        // Subkey names are normalized again on load. If two file keys normalize to
                        // the same path, the later one wins.
                        hives[code][PlatformRegistryNaming.NormalizeSubKeyPath(subKeyEntry.Key)] = row;
                    }
                }
            }
            return hives;
        }
        catch (Exception ex) when (ex is not IOException and not UnauthorizedAccessException)
        {
            return null;
        }
    }

    private void SaveHiveAtomically(Dictionary<string, Dictionary<string, Dictionary<string, PlatformRegistryValue>>> hives)
    {
        var dir = Path.GetDirectoryName(HiveFilePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        var dto = new HiveDocumentDto
        {
            SandboxRoot = SandboxRoot,
            UpdatedAtUtc = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture),
        };
        foreach (var code in HiveCodes)
        {
            // Subkeys and value names are inserted in case-insensitive sorted order. The written
            // JSON follows the new dictionaries' enumeration order.
            dto.RegistryHives[code] = hives[code]
                .OrderBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(sk => sk.Key,
                    sk => sk.Value.OrderBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(vp => vp.Key, vp => new HiveEntryDto
                        {
                            RegistryValueKind = PlatformRegistryNaming.ToKindCode(vp.Value.Kind),
                            RegistryValueData = ToElement(vp.Value),
                        }));
        }

        // A per-write GUID keeps concurrent or leftover temp files from colliding.
        var tempFile = $"{HiveFilePath}.{Guid.NewGuid():N}.tmp";
        var payload = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(dto, JsonOpts));
        try
        {
            using (var fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                fs.Write(payload, 0, payload.Length);
                // The content is flushed to disk before the move, so the file that replaces the
                // hive already holds the full payload.
                fs.Flush(flushToDisk: true);
            }
            if (File.Exists(HiveFilePath))
            {
                // The backup is a copy of the previous hive taken before replacement. If the copy
                // fails it is skipped, leaving an older .bak in place.
                try { File.Copy(HiveFilePath, BackupFilePath, overwrite: true); } catch { /* non-fatal */ }
            }

            // Cross-process write race on the shared hive file can surface as IOException/UnauthorizedAccess; retry bounded.
            int attempt = 1;
            // The move is attempted at most four times. After failures 1 to 3 it sleeps 15, 30 and
            // 45 ms, and once attempt reaches 4 the filter no longer matches, so the fourth
            // failure propagates.
            while (true)
            {
                try
                {
                    File.Move(tempFile, HiveFilePath, overwrite: true);
                    return;
                }
                catch (Exception ex) when ((ex is IOException || ex is UnauthorizedAccessException) && attempt < 4)
                {
                    Thread.Sleep(15 * attempt);
                }
                attempt++;
            }
        }
        finally
        {
            // After a successful move the temp file no longer exists. On failure it is removed on
            // a best-effort basis.
            if (File.Exists(tempFile))
            {
                try { File.Delete(tempFile); } catch { /* ignore */ }
            }
        }
    }

    private static JsonElement ToElement(PlatformRegistryValue val)
    {
        // DWord and QWord are written as JSON numbers, MultiString as an array, Binary as a
        // lowercase hex string, and every other kind as a string. Missing data is written as 0 or
        // empty.
        return val.Kind switch
        {
            PlatformRegistryValueKind.DWord => JsonSerializer.SerializeToElement(val.AsInt32() ?? 0),
            PlatformRegistryValueKind.QWord => JsonSerializer.SerializeToElement(val.AsInt64() ?? 0L),
            PlatformRegistryValueKind.MultiString => JsonSerializer.SerializeToElement(val.AsMultiString() ?? Array.Empty<string>()),
            PlatformRegistryValueKind.Binary => JsonSerializer.SerializeToElement(Convert.ToHexString(val.AsBinary() ?? Array.Empty<byte>()).ToLowerInvariant()),
            _ => JsonSerializer.SerializeToElement(val.AsString() ?? string.Empty),
        };
    }

    private static object? ParseData(PlatformRegistryValueKind kind, JsonElement el)
    {
        if (el.ValueKind == JsonValueKind.Null || el.ValueKind == JsonValueKind.Undefined)
            return null;
        return kind switch
        {
            PlatformRegistryValueKind.DWord => el.ValueKind == JsonValueKind.Number && el.TryGetInt64(out var le) ? (int)le : int.Parse(el.ToString(), CultureInfo.InvariantCulture),
            PlatformRegistryValueKind.QWord => el.ValueKind == JsonValueKind.Number && el.TryGetInt64(out var l2) ? l2 : long.Parse(el.ToString(), CultureInfo.InvariantCulture),
            PlatformRegistryValueKind.MultiString => el.ValueKind == JsonValueKind.Array ? el.EnumerateArray().Select(e => e.GetString() ?? string.Empty).ToArray() : new[] { el.ToString() },
            PlatformRegistryValueKind.Binary => Convert.FromHexString((el.GetString() ?? string.Empty).Trim()),
            _ => el.ValueKind == JsonValueKind.String ? el.GetString() : el.ToString(),
        };
    }

    private static PlatformRegistryValue NormalizeTypedValue(PlatformRegistryValueKind kind, object? value)
    {
        // Each kind is coerced through a temporary value's As* accessor. A result that cannot be
        // converted becomes 0, an empty array or an empty string, and any other kind stores the
        // value's ToString text.
        return kind switch
        {
            PlatformRegistryValueKind.DWord => new PlatformRegistryValue(kind, new PlatformRegistryValue(kind, value).AsInt32() ?? 0),
            PlatformRegistryValueKind.QWord => new PlatformRegistryValue(kind, new PlatformRegistryValue(kind, value).AsInt64() ?? 0L),
            PlatformRegistryValueKind.MultiString => new PlatformRegistryValue(kind, new PlatformRegistryValue(kind, value).AsMultiString() ?? Array.Empty<string>()),
            PlatformRegistryValueKind.Binary => new PlatformRegistryValue(kind, new PlatformRegistryValue(kind, value).AsBinary() ?? Array.Empty<byte>()),
            _ => new PlatformRegistryValue(kind, value?.ToString() ?? string.Empty),
        };
    }

    /// <summary>
    /// Each call builds fresh case-insensitive maps for all three hive codes, so lookups by code
    /// never miss.
    /// </summary>
    private static Dictionary<string, Dictionary<string, Dictionary<string, PlatformRegistryValue>>> CreateEmptyHives()
    {
        return new Dictionary<string, Dictionary<string, Dictionary<string, PlatformRegistryValue>>>(StringComparer.OrdinalIgnoreCase)
        {
            ["HKCU"] = new(StringComparer.OrdinalIgnoreCase),
            ["HKLM"] = new(StringComparer.OrdinalIgnoreCase),
            ["HKCR"] = new(StringComparer.OrdinalIgnoreCase),
        };
    }

    /// <summary>
    /// The shape of the persisted JSON document, with property names fixed by the attributes.
    /// </summary>
    private sealed class HiveDocumentDto
    {
        [JsonPropertyName("$schema")]
        public string Schema { get; set; } = SchemaUri;
        [JsonPropertyName("schemaVersion")]
        public int SchemaVersion { get; set; } = CurrentSchemaVersion;
        [JsonPropertyName("sandboxRoot")]
        public string SandboxRoot { get; set; } = string.Empty;
        [JsonPropertyName("updatedAtUtc")]
        public string UpdatedAtUtc { get; set; } = string.Empty;
        [JsonPropertyName("registryHives")]
        public Dictionary<string, Dictionary<string, Dictionary<string, HiveEntryDto>>> RegistryHives { get; set; }
            = new();
    }

    /// <summary>
    /// If registryValueKind is absent from the file, the initializer's REG_SZ applies.
    /// </summary>
    private sealed class HiveEntryDto
    {
        [JsonPropertyName("registryValueData")]
        public JsonElement RegistryValueData { get; set; }
        [JsonPropertyName("registryValueKind")]
        public string RegistryValueKind { get; set; } = "REG_SZ";
    }
}
