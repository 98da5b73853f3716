using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Foundation.Core;

/// <summary>
/// Stores app secrets (API keys / tokens) scoped to the current Windows user using DPAPI.
/// </summary>
public sealed class DpapiSecretStore
{
    /// <summary>
    /// Protect and Unprotect must use identical entropy. Changing it makes existing files fail to
    /// decrypt, and they then load as unreadable.
    /// </summary>
    private static readonly byte[] EntropyBytes = Encoding.UTF8.GetBytes("Foundation.Core.DpapiSecretStore.v1");
    private readonly object _sync = new();
    /// <summary>
    /// Set by every load and read by the save that follows it under the same lock, so a save knows
    /// whether its data came from a failed read.
    /// </summary>
    private bool _lastLoadFailed;

    public DpapiSecretStore(string dataDirectory, string fileName = "secrets.dpapi")
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(dataDirectory);
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName);

        var fullDirectory = Path.GetFullPath(dataDirectory);
        Directory.CreateDirectory(fullDirectory);
        SecretsFilePath = Path.Combine(fullDirectory, fileName);
    }

    public string SecretsFilePath { get; }

    public void SetSecret(string key, string secretValue)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(key);

        lock (_sync)
        {
            // Load, modify and save run under one lock, so concurrent calls on this instance do
            // not lose updates. Other instances using the same file are not covered by this lock.
            var secrets = LoadSecretsDictionaryUnsynchronized();
            // A blank value deletes the key instead of storing it.
            if (string.IsNullOrWhiteSpace(secretValue))
            {
                // Keys are trimmed and compared case-insensitively, so " Api " and "api" address
                // the same entry.
                secrets.Remove(key.Trim());
            }
            else
            {
                secrets[key.Trim()] = secretValue;
            }

            SaveSecretsDictionaryUnsynchronized(secrets);
        }
    }

    public string? GetSecret(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            return null;
        }

        lock (_sync)
        {
            var secrets = LoadSecretsDictionaryUnsynchronized();
            return secrets.TryGetValue(key.Trim(), out var value) ? value : null;
        }
    }

    public bool RemoveSecret(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            return false;
        }

        lock (_sync)
        {
            var secrets = LoadSecretsDictionaryUnsynchronized();
            // The file is rewritten only when a key was actually removed.
            var removed = secrets.Remove(key.Trim());
            if (removed)
            {
                SaveSecretsDictionaryUnsynchronized(secrets);
            }

            return removed;
        }
    }

    public IReadOnlyCollection<string> GetSecretKeys()
    {
        lock (_sync)
        {
            return new List<string>(LoadSecretsDictionaryUnsynchronized().Keys);
        }
    }

    private Dictionary<string, string> LoadSecretsDictionaryUnsynchronized()
    {
        _lastLoadFailed = false;
        if (!File.Exists(SecretsFilePath))
        {
            // A missing or empty file yields an empty store without setting the failure flag, so
            // the next save writes without making a backup.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        try
        {
            var encryptedBytes = File.ReadAllBytes(SecretsFilePath);
            if (encryptedBytes.Length == 0)
            {
                return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            }

            var plainBytes = UnprotectBytes(encryptedBytes);
            var json = Encoding.UTF8.GetString(plainBytes);
            var parsed = JsonSerializer.Deserialize<Dictionary<string, string>>(json);

            // The deserializer's dictionary is case-sensitive. Rewrapping it applies
            // OrdinalIgnoreCase. Keys differing only by case make the constructor throw, and the
            // file is then treated as unreadable. A JSON null yields an empty store.
            return parsed is not null
                ? new Dictionary<string, string>(parsed, StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
        catch
        {
            // PERMITTED: Exception Handling: WHY: corrupted/unreadable secrets store must not crash the UI; WHAT: return an empty dictionary and allow the app to continue without stored secrets; REF: Foundation.Standards.md SEC-401
            _lastLoadFailed = true;
            // Decrypt, I/O and JSON failures all land here. The flag makes the next save back up
            // the file before replacing it.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
    }

    private void SaveSecretsDictionaryUnsynchronized(Dictionary<string, string> secrets)
    {
        if (_lastLoadFailed)
        {
            // Keeps the unreadable store beside the new one; a store that can't even be copied (locked) stops the save here.
            File.Copy(SecretsFilePath, SecretsFilePath + "." + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + ".unreadable");
        }

        var json = JsonSerializer.Serialize(secrets);
        var plainBytes = Encoding.UTF8.GetBytes(json);
        var encryptedBytes = ProtectBytes(plainBytes);

        // Writing to a uniquely named temp file and then moving it over the target means a failed
        // write leaves the previous store intact.
        var tempPath = SecretsFilePath + "." + Guid.NewGuid().ToString("N") + ".tmp";
        try
        {
            File.WriteAllBytes(tempPath, encryptedBytes);
            File.Move(tempPath, SecretsFilePath, true);
        }
        finally
        {
            // After a successful Move the temp file no longer exists, so this only runs when a
            // step failed.
            if (File.Exists(tempPath))
            {
                try { File.Delete(tempPath); }
                catch
                {
                    // PERMITTED: Exception Handling: WHY: temp cleanup is best-effort and should not mask a successful write; WHAT: ignore cleanup failures and let the OS clean up later; REF: Foundation.Standards.md SEC-401
                }
            }
        }
    }

    private static byte[] ProtectBytes(byte[] plainBytes)
    {
        // On other platforms the file holds the JSON bytes unchanged. Files written by one path do
        // not read on the other and load as unreadable.
        if (OperatingSystem.IsWindows())
        {
            return ProtectedData.Protect(plainBytes, EntropyBytes, DataProtectionScope.CurrentUser);
        }

        // PERMITTED: Platform Behavior: WHY: DPAPI is Windows-specific; WHAT: fall back to raw storage on non-Windows development hosts; REF: Foundation.Standards.md SEC-500
        return plainBytes;
    }

    private static byte[] UnprotectBytes(byte[] cipherBytes)
    {
        if (OperatingSystem.IsWindows())
        {
            return ProtectedData.Unprotect(cipherBytes, EntropyBytes, DataProtectionScope.CurrentUser);
        }

        // PERMITTED: Platform Behavior: WHY: DPAPI is Windows-specific; WHAT: fall back to raw storage on non-Windows development hosts; REF: Foundation.Standards.md SEC-500
        return cipherBytes;
    }
}
