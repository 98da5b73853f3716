/*
 * Implements the registry abstraction on top of Microsoft.Win32.Registry. Every public method
 * except SetValue rejects non-Windows hosts with PlatformNotSupportedException; SetValue gets that
 * check by delegating to SetValues. Each method passes the subkey path through
 * PlatformRegistryNaming.NormalizeSubKeyPath and hands off to a Windows-only private helper, which
 * maps the hive to a base key and does the work. Values cross the boundary as
 * PlatformRegistryValue, with kinds translated both ways and outgoing data coerced to the type its
 * kind needs. A missing key on the read paths gives null, false or an empty result instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace Foundation.Core;

/// <summary>
/// Windows registry implementation for <see cref="IPlatformRegistry"/>.
/// Use on Windows only; on other OSes, callers receive <see cref="PlatformNotSupportedException"/>.
/// </summary>
public sealed class WindowsPlatformRegistry : IPlatformRegistry
{
    public bool SubKeyExists(PlatformRegistryHive hive, string subKeyPath)
    {
        // Guarding with OperatingSystem.IsWindows before calling a helper marked
        // SupportedOSPlatform("windows") means non-Windows callers get a clear exception instead
        // of a failure inside the registry API.
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        var norm = PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath);
        return SubKeyExistsWin(hive, norm);
    }

    public void CreateSubKey(PlatformRegistryHive hive, string subKeyPath)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        CreateSubKeyWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath));
    }

    public bool DeleteSubKeyTree(PlatformRegistryHive hive, string subKeyPath, bool throwOnMissingSubKey = false)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        return DeleteSubKeyTreeWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath), throwOnMissingSubKey);
    }

    public PlatformRegistryValue? GetValue(PlatformRegistryHive hive, string subKeyPath, string valueName)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        // A null value name becomes the empty string, which the registry treats as the key's
        // default (unnamed) value. SetValue and DeleteValue apply the same mapping.
        return GetValueWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath), valueName ?? string.Empty);
    }

    public void SetValue(
        PlatformRegistryHive hive,
        string subKeyPath,
        string valueName,
        object value,
        PlatformRegistryValueKind valueKind = PlatformRegistryValueKind.String)
    {
        // Wraps the single value in a one-entry dictionary, so the OS check, path normalization
        // and coercion all happen in SetValues.
        SetValues(hive, subKeyPath, new Dictionary<string, PlatformRegistryValue>
        {
            [valueName ?? string.Empty] = new(valueKind, value)
        });
    }

    public void SetValues(PlatformRegistryHive hive, string subKeyPath, IReadOnlyDictionary<string, PlatformRegistryValue> values)
    {
        // The null check runs before the OS check, so a null dictionary raises
        // ArgumentNullException on every platform.
        ArgumentNullException.ThrowIfNull(values);

        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        SetValuesWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath), values);
    }

    public bool DeleteValue(
        PlatformRegistryHive hive,
        string subKeyPath,
        string valueName,
        bool throwOnMissingValue = false)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        return DeleteValueWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath), valueName ?? string.Empty, throwOnMissingValue);
    }

    public IReadOnlyList<string> GetSubKeyNames(PlatformRegistryHive hive, string subKeyPath)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        return GetSubKeyNamesWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath));
    }

    public IReadOnlyList<string> GetValueNames(PlatformRegistryHive hive, string subKeyPath)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        return GetValueNamesWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath));
    }

    public IReadOnlyDictionary<string, PlatformRegistryValue> GetValues(PlatformRegistryHive hive, string subKeyPath)
    {
        if (!OperatingSystem.IsWindows())
        {
            throw new PlatformNotSupportedException("Windows only.");
        }

        return GetValuesWin(hive, PlatformRegistryNaming.NormalizeSubKeyPath(subKeyPath));
    }

    /// <summary>
    /// Values outside the three defined hives, such as a cast integer, throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static RegistryKey GetBaseKey(PlatformRegistryHive hive) => hive switch
    {
        PlatformRegistryHive.CurrentUser => Registry.CurrentUser,
        PlatformRegistryHive.LocalMachine => Registry.LocalMachine,
        PlatformRegistryHive.ClassesRoot => Registry.ClassesRoot,
        _ => throw new ArgumentOutOfRangeException(nameof(hive), hive, "Unsupported registry hive.")
    };

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static bool SubKeyExistsWin(PlatformRegistryHive hive, string norm)
    {
        // A read-only open is enough to test existence, and the handle is disposed at once.
        using var sub = GetBaseKey(hive).OpenSubKey(norm, writable: false);
        return sub is not null;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static void CreateSubKeyWin(PlatformRegistryHive hive, string norm)
    {
        // CreateSubKey opens the key if it exists and otherwise creates it along with any missing
        // intermediate keys. The returned handle is only disposed.
        using var key = GetBaseKey(hive).CreateSubKey(norm, writable: true);
        _ = key;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static bool DeleteSubKeyTreeWin(PlatformRegistryHive hive, string norm, bool throwOnMissing)
    {
        var baseKey = GetBaseKey(hive);
        // When not asked to throw, an existence probe lets the method return false for a missing
        // key. When asked to throw, DeleteSubKeyTree itself raises ArgumentException for a missing
        // key. In both cases, true means a subtree was removed.
        if (!throwOnMissing)
        {
            using var existing = baseKey.OpenSubKey(norm, writable: false);
            if (existing is null)
            {
                return false;
            }
        }

        baseKey.DeleteSubKeyTree(norm, throwOnMissing);
        return true;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static PlatformRegistryValue? GetValueWin(PlatformRegistryHive hive, string norm, string name)
    {
        using var sub = GetBaseKey(hive).OpenSubKey(norm, writable: false);
        // DoNotExpandEnvironmentNames returns ExpandString data with its %VAR% references intact,
        // so a read followed by a write keeps them. A null here covers both a missing key and a
        // missing value.
        var data = sub?.GetValue(name, default, RegistryValueOptions.DoNotExpandEnvironmentNames);
        if (sub is null || data is null)
        {
            return null;
        }

        // The kind comes from a second call, and any kind outside the mapped set is reported as
        // String.
        var kind = sub.GetValueKind(name);
        return new PlatformRegistryValue(FromNativeKind(kind), data);
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static void SetValuesWin(PlatformRegistryHive hive, string norm, IReadOnlyDictionary<string, PlatformRegistryValue> values)
    {
        // All values go through one writable handle in dictionary order. If a later value fails to
        // convert or write, the earlier ones stay written.
        using var key = GetBaseKey(hive).CreateSubKey(norm, writable: true)
            ?? throw new InvalidOperationException($"Unable to open or create registry key '{norm}'.");

        foreach (var pair in values)
        {
            // Data is first coerced to its declared kind. For example, a DWord given the string
            // "42" becomes the int 42, and a null DWord becomes 0.
            key.SetValue(pair.Key, CoerceNativeValue(pair.Value.Data, pair.Value.Kind), ToNativeKind(pair.Value.Kind));
        }
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static bool DeleteValueWin(PlatformRegistryHive hive, string norm, string name, bool throwOnMissing)
    {
        // The key is opened writable because DeleteValue needs write access to it.
        using var sub = GetBaseKey(hive).OpenSubKey(norm, writable: true);
        if (sub is null)
        {
            if (throwOnMissing)
            {
                throw new ArgumentException($"Registry subkey '{norm}' does not exist.");
            }

            return false;
        }

        // Existence is tested through GetValue. When throwOnMissing is true, a missing value is
        // left for DeleteValue to throw on, so a return of true always means a value was deleted.
        var exists = sub.GetValue(name, default, RegistryValueOptions.DoNotExpandEnvironmentNames) is not null;
        if (!exists && !throwOnMissing)
        {
            return false;
        }

        sub.DeleteValue(name, throwOnMissing);
        return true;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static IReadOnlyList<string> GetSubKeyNamesWin(PlatformRegistryHive hive, string norm)
    {
        using var sub = GetBaseKey(hive).OpenSubKey(norm, writable: false);
        // A missing key yields an empty array instead of an exception; GetValueNamesWin behaves
        // the same way.
        return sub is null ? Array.Empty<string>() : sub.GetSubKeyNames();
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static IReadOnlyList<string> GetValueNamesWin(PlatformRegistryHive hive, string norm)
    {
        using var sub = GetBaseKey(hive).OpenSubKey(norm, writable: false);
        return sub is null ? Array.Empty<string>() : sub.GetValueNames();
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static IReadOnlyDictionary<string, PlatformRegistryValue> GetValuesWin(PlatformRegistryHive hive, string norm)
    {
        // Case-insensitive keys match how the registry compares value names, so "Path" and "PATH"
        // look up the same entry.
        var result = new Dictionary<string, PlatformRegistryValue>(StringComparer.OrdinalIgnoreCase);
        using var sub = GetBaseKey(hive).OpenSubKey(norm, writable: false);
        if (sub is null)
        {
            return result;
        }

        foreach (var name in sub.GetValueNames())
        {
            var data = sub.GetValue(name, default, RegistryValueOptions.DoNotExpandEnvironmentNames);
            // Names whose GetValue returns null are left out of the result.
            if (data is null)
            {
                continue;
            }

            result[name] = new PlatformRegistryValue(FromNativeKind(sub.GetValueKind(name)), data);
        }

        return result;
    }

    /// <summary>
    /// String and any unmapped kind are written as RegistryValueKind.String.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static RegistryValueKind ToNativeKind(PlatformRegistryValueKind kind) => kind switch
    {
        PlatformRegistryValueKind.ExpandString => RegistryValueKind.ExpandString,
        PlatformRegistryValueKind.MultiString => RegistryValueKind.MultiString,
        PlatformRegistryValueKind.DWord => RegistryValueKind.DWord,
        PlatformRegistryValueKind.QWord => RegistryValueKind.QWord,
        PlatformRegistryValueKind.Binary => RegistryValueKind.Binary,
        _ => RegistryValueKind.String
    };

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static PlatformRegistryValueKind FromNativeKind(RegistryValueKind kind) => kind switch
    {
        RegistryValueKind.ExpandString => PlatformRegistryValueKind.ExpandString,
        RegistryValueKind.MultiString => PlatformRegistryValueKind.MultiString,
        RegistryValueKind.DWord => PlatformRegistryValueKind.DWord,
        RegistryValueKind.QWord => PlatformRegistryValueKind.QWord,
        RegistryValueKind.Binary => PlatformRegistryValueKind.Binary,
        _ => PlatformRegistryValueKind.String
    };

    /// <summary>
    /// No Windows attribute is needed because only conversion code runs here. QWord follows the
    /// DWord rule using Int64. MultiString and Binary reuse PlatformRegistryValue's converters and
    /// fall back to empty arrays when those return null. Every other kind writes ToString() of the
    /// data, or an empty string for null.
    /// </summary>
    private static object CoerceNativeValue(object? value, PlatformRegistryValueKind kind) => kind switch
    {
        PlatformRegistryValueKind.DWord => Convert.ToInt32(value ?? 0, CultureInfo.InvariantCulture),
        PlatformRegistryValueKind.QWord => Convert.ToInt64(value ?? 0L, CultureInfo.InvariantCulture),
        PlatformRegistryValueKind.MultiString => new PlatformRegistryValue(kind, value).AsMultiString() ?? Array.Empty<string>(),
        PlatformRegistryValueKind.Binary => new PlatformRegistryValue(kind, value).AsBinary() ?? Array.Empty<byte>(),
        _ => value?.ToString() ?? string.Empty
    };
}
