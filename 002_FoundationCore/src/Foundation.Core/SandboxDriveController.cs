/*
 * Builds the environment store and the drive mount layout for a Windows Sandbox. LoadEnvStore
 * merges up to four sources: an optional secrets dotenv file, an optional dev dotenv file, the
 * process environment and CLI overrides. GetSubstMappings or ParseSubstOutput produce a map from
 * drive letters such as "X:" to their backing folders. InferSandboxRoot and ResolveDriveMounts
 * read the canonical SANDBOX_*_DRIVE keys from the store and use that map to find backing
 * directories. Both resolve the same way through ResolveBackingDirectory. Validation is handed to
 * SandboxEnvironmentSeam.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System;

namespace Foundation.Core;

/// <summary>
/// Substituted drive mapping and <c>.env</c> reading for Windows Sandbox drive-backed mounts (PRD §6).
/// Host mounts are <b>user-defined</b> via <c>SANDBOX_*_DRIVE</c>; the controller only resolves them.
/// <see cref="InferSandboxRoot"/> is heuristic for settings persist / seam tests
/// and must not substitute for a required mount when <c>FOUNDATION_SANDBOX_ROOT</c> is unset.
/// </summary>
public static class SandboxDriveController
{
    /// <summary>
    /// Order matters: InferSandboxRoot takes its root from the first role that resolves, and
    /// ResolveDriveMounts emits one spec per role in this order. Each Label names the subfolder
    /// used under the inferred root.
    /// </summary>
    private static readonly (string Variable, string Label)[] CanonicalDriveRoles =
    [
        ("SANDBOX_C_DRIVE", "C"),
        ("SANDBOX_D_DRIVE", "D"),
        ("SANDBOX_REMOVABLE_DRIVE", "Removable"),
        ("SANDBOX_DISC_DRIVE", "Disc"),
    ];

    /// <summary>Default store-backed secrets path when no overlay paths are supplied.</summary>
    public static string GetDefaultUserSecretsEnvPath() =>
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            ".gemini",
            ".secrets",
            ".env");

    /// <summary>
    /// Load and merge environment for drive/fingerprint seam: host roots via <c>SANDBOX_*_DRIVE</c> keys only.
    /// </summary>
    public static Dictionary<string, string?> LoadEnvStore(
        string? devEnvPath = null,
        string? secretsEnvPath = null,
        bool includeUserSecretsFallback = false,
        IReadOnlyDictionary<string, string?>? cliOverrides = null,
        IReadOnlyDictionary<string, string?>? processEnvOverride = null)
    {
        // Case-insensitive keys mean "Path" and "PATH" from different sources land in one entry,
        // and the later source wins.
        var merged = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
        // An explicit secrets path is made absolute. The home-folder default is used only when the
        // flag is set; otherwise no secrets file is read.
        var resolvedSecrets = !string.IsNullOrWhiteSpace(secretsEnvPath)
            ? Path.GetFullPath(secretsEnvPath!)
            : includeUserSecretsFallback
                ? GetDefaultUserSecretsEnvPath()
                : null;

        if (!string.IsNullOrWhiteSpace(resolvedSecrets) && File.Exists(resolvedSecrets))
        {
            // Even with overwrite false, a non-blank value replaces an earlier one, so later
            // sources win: secrets, then dev file, then process, then CLI. For example, A=1 in
            // secrets and A=2 in the dev file gives 2, unless the process environment has a
            // non-blank A.
            MergeEnvValues(merged, ParseEnvFile(resolvedSecrets), overwrite: false);
        }

        if (!string.IsNullOrWhiteSpace(devEnvPath) && File.Exists(devEnvPath))
        {
            MergeEnvValues(merged, ParseEnvFile(devEnvPath), overwrite: false);
        }

        // The override lets callers supply a fixed environment in place of the live process one.
        var processEnv = processEnvOverride ?? SandboxEnvironmentSeam.GetProcessEnvironment();
        MergeEnvValues(merged, processEnv, overwrite: false);

        if (cliOverrides is not null)
        {
            // Only here can a blank value land in the store. A CLI entry A="" turns an existing A
            // into null instead of being skipped.
            MergeEnvValues(merged, cliOverrides, overwrite: true);
        }

        return merged;
    }

    /// <summary>Parse a dotenv file into a case-insensitive key/value map.</summary>
    public static Dictionary<string, string?> ParseEnvFile(string filePath)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(filePath);

        var result = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
        if (!File.Exists(filePath))
        {
            return result;
        }

        // The whole file is read at once and decoded as UTF-8. Each line is handled on its own, so
        // multi-line values are not supported.
        foreach (var rawLine in File.ReadAllLines(filePath, Encoding.UTF8))
        {
            var line = rawLine.Trim();
            if (line.Length == 0 || line.StartsWith('#'))
            {
                continue;
            }

            if (line.StartsWith("export ", StringComparison.OrdinalIgnoreCase))
            {
                // An "export " prefix from shell-style files is dropped, so "export KEY=v" parses
                // as KEY=v.
                line = line["export ".Length..].TrimStart();
            }

            var idx = line.IndexOf('=');
            // A line with no '=' (-1) or one starting with '=' (an empty key) is ignored.
            if (idx <= 0)
            {
                continue;
            }

            var key = line[..idx].Trim();
            // The split is at the first '=', so "A=b=c" gives key A and value "b=c".
            var value = UnquoteEnvValue(line[(idx + 1)..].Trim());
            // Empty values become null. A key repeated later in the file overwrites the earlier
            // one.
            result[key] = string.IsNullOrEmpty(value) ? null : value;
        }

        return result;
    }

    /// <summary>Read active host substituted drives (PRD §6.3). Empty on non-Windows.</summary>
    public static IReadOnlyDictionary<string, string> GetSubstMappings()
    {
        var mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (!OperatingSystem.IsWindows())
        {
            return mappings;
        }

        // Each of the 26 letters is probed separately through the seam. Letters with no
        // substitution are left out.
        for (char letter = 'A'; letter <= 'Z'; letter++)
        {
            var driveLetter = $"{letter}:";
            var backing = SandboxEnvironmentSeam.TryResolveSubstBackingDirectory(driveLetter);
            if (!string.IsNullOrWhiteSpace(backing))
            {
                mappings[driveLetter] = backing;
            }
        }

        return mappings;
    }

    /// <summary>
    /// Parse <c>subst</c> listing lines (<c>A:\ =&gt; C:\path</c>). Used by tests and legacy callers.
    /// </summary>
    public static IReadOnlyDictionary<string, string> ParseSubstOutput(string? substStdout)
    {
        var mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (string.IsNullOrWhiteSpace(substStdout))
        {
            return mappings;
        }

        foreach (var rawLine in substStdout.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries))
        {
            var arrow = rawLine.IndexOf("=>", StringComparison.Ordinal);
            // Lines without "=>" (-1) or with it at column 0 have no drive part and are skipped.
            if (arrow <= 0)
            {
                continue;
            }

            var left = rawLine[..arrow].Trim();
            var right = rawLine[(arrow + 2)..].Trim();
            // The left side must start with a letter and a colon. For example "z:\: => C:\work"
            // passes, but "=> x" and "1: => y" do not.
            if (left.Length < 2 || !(char.IsAsciiLetter(left[0]) && left[1] == ':') || string.IsNullOrWhiteSpace(right))
            {
                continue;
            }

            // The letter is upper-cased, so "z:" and "Z:" share the key "Z:". A later line for the
            // same letter overwrites an earlier one.
            var driveLetter = $"{char.ToUpperInvariant(left[0])}:";
            mappings[driveLetter] = SandboxEnvironmentSeam.NormalizePath(right);
        }

        return mappings;
    }

    /// <summary>
    /// Best-effort layout root for non-canonical Codex temp remaps, store persistence checks, and seam tests.
    /// Does not invent required drive mounts when all canonical <c>SANDBOX_*_DRIVE</c> values are unset.
    /// </summary>
    public static string? InferSandboxRoot(
        IReadOnlyDictionary<string, string?>? envStore = null,
        IReadOnlyDictionary<string, string>? substMappings = null)
    {
        // An explicit FOUNDATION_SANDBOX_ROOT wins, even when no drive keys are set.
        if (envStore is not null
            && envStore.TryGetValue("FOUNDATION_SANDBOX_ROOT", out var explicitRoot)
            && !string.IsNullOrWhiteSpace(explicitRoot))
        {
            return SandboxEnvironmentSeam.NormalizePath(explicitRoot);
        }

        var activeSubst = substMappings ?? GetSubstMappings();
        if (envStore is not null)
        {
            foreach (var (variable, _) in CanonicalDriveRoles)
            {
                // Unset or blank roles are skipped, so the root comes from the first configured
                // role that resolves.
                if (!envStore.TryGetValue(variable, out var raw) || string.IsNullOrWhiteSpace(raw))
                {
                    continue;
                }

                var normalized = SandboxEnvironmentSeam.NormalizePath(raw!);
                // A drive-root mount such as "X:\" resolves only if X: is substituted. A folder
                // path is used as it is.
                var backing = ResolveBackingDirectory(normalized, activeSubst);
                if (string.IsNullOrWhiteSpace(backing))
                {
                    continue;
                }

                // Example: SANDBOX_C_DRIVE "X:\" with X: backed by "D:\sbx\C" yields "D:\sbx". A
                // backing at a drive root has no parent, so the next role is tried.
                var parent = Path.GetDirectoryName(backing);
                if (!string.IsNullOrWhiteSpace(parent))
                {
                    return SandboxEnvironmentSeam.NormalizePath(parent);
                }
            }
        }

        // Null comes back when no store was given or no role has a resolvable mount with a parent
        // folder.
        return null;
    }

    /// <summary>
    /// Resolve canonical <c>SANDBOX_*_DRIVE</c> mounts from the store and live substitution table.
    /// Mount strings come only from the store; active mounts enrich <c>X:</c> already substituted on the host.
    /// Inferred layout paths fill in as <see cref="SandboxMountSpec.DirectoryPath"/> when no backing directory resolves.
    /// </summary>
    public static IReadOnlyList<SandboxMountSpec> ResolveDriveMounts(
        IReadOnlyDictionary<string, string?>? envStore = null,
        IReadOnlyDictionary<string, string>? substMappings = null)
    {
        var env = envStore ?? SandboxEnvironmentSeam.GetProcessEnvironment();
        var activeSubst = substMappings ?? GetSubstMappings();
        // The inferred root is used only to fill directories that do not resolve directly.
        var inferredRoot = InferSandboxRoot(env, activeSubst);

        var specs = new List<SandboxMountSpec>(CanonicalDriveRoles.Length);
        foreach (var (variable, label) in CanonicalDriveRoles)
        {
            env.TryGetValue(variable, out var raw);
            var normalized = !string.IsNullOrWhiteSpace(raw)
                ? SandboxEnvironmentSeam.NormalizePath(raw!)
                : string.Empty;

            var directory = !string.IsNullOrEmpty(normalized)
                ? ResolveBackingDirectory(normalized, activeSubst)
                : null;
            // Example: with root "D:\sbx" and SANDBOX_D_DRIVE unset, DirectoryPath becomes the
            // normalized "D:\sbx\D".
            if (string.IsNullOrWhiteSpace(directory) && !string.IsNullOrWhiteSpace(inferredRoot))
            {
                directory = SandboxEnvironmentSeam.NormalizePath(Path.Combine(inferredRoot, label));
            }

            // A role with no configured mount is never enabled, even when a fallback directory was
            // filled in.
            var enabled = !string.IsNullOrEmpty(normalized)
                && IsMountedInSubstOrLive(normalized, activeSubst, usingExplicitSubstMap: substMappings is not null);

            specs.Add(new SandboxMountSpec(
                DriveRole: variable,
                DriveMount: normalized,
                DirectoryPath: directory,
                IsEnabled: enabled));
        }

        return specs;
    }

    /// <summary>
    /// Validate a resolved mount layout.
    /// </summary>
    public static void ValidateNoHostCollisions(SandboxResolution resolution)
    {
        SandboxEnvironmentSeam.ValidateResolution(resolution);
    }

    /// <summary>Resolve mounts from a merged store and validate (used by tests).</summary>
    public static SandboxResolution ValidateNoHostCollisions(IReadOnlyDictionary<string, string?> envStore)
    {
        ArgumentNullException.ThrowIfNull(envStore);
        return SandboxEnvironmentSeam.Resolve(envStore);
    }

    private static string? ResolveBackingDirectory(
        string normalizedMount,
        IReadOnlyDictionary<string, string> substMappings)
    {
        // Only a bare drive root ("X:\" after normalizing) is looked up in the subst map, using
        // its "X:" key.
        if (normalizedMount.Length == 3 && normalizedMount[1] == ':' && normalizedMount[2] == '\\')
        {
            var driveLetter = normalizedMount[..2];
            return substMappings.TryGetValue(driveLetter, out var backing)
                ? backing
                : null;
        }

        // Any other path is treated as its own backing directory.
        return normalizedMount;
    }

    private static bool IsMountedInSubstOrLive(
        string normalizedMount,
        IReadOnlyDictionary<string, string> activeSubst,
        bool usingExplicitSubstMap)
    {
        if (normalizedMount.Length == 3 && normalizedMount[1] == ':' && normalizedMount[2] == '\\')
        {
            var driveLetter = normalizedMount[..2];
            if (activeSubst.ContainsKey(driveLetter))
            {
                return true;
            }

            // When the caller supplied the map, an unsubstituted letter is not checked on disk, so
            // the result depends only on that map.
            return !usingExplicitSubstMap && Directory.Exists(normalizedMount);
        }

        // A folder mount counts as enabled only if it exists right now.
        return Directory.Exists(normalizedMount);
    }

    private static void MergeEnvValues(
        Dictionary<string, string?> target,
        IReadOnlyDictionary<string, string?> source,
        bool overwrite)
    {
        foreach (var item in source)
        {
            // Blank keys are dropped from every source.
            if (string.IsNullOrWhiteSpace(item.Key))
            {
                continue;
            }

            // Without overwrite, a blank value never clears an earlier one.
            if (!overwrite && string.IsNullOrWhiteSpace(item.Value))
            {
                continue;
            }

            // Keys and values are trimmed, and a blank value is stored as null.
            target[item.Key.Trim()] = string.IsNullOrWhiteSpace(item.Value) ? null : item.Value!.Trim();
        }
    }

    private static string UnquoteEnvValue(string raw)
    {
        // Only one matching pair of outer quotes is removed. Escapes are not processed, and a " #"
        // inside quotes is kept.
        if (raw.Length >= 2
            && ((raw.StartsWith('"') && raw.EndsWith('"'))
                || (raw.StartsWith('\'') && raw.EndsWith('\''))))
        {
            return raw[1..^1];
        }

        // An unquoted value loses a trailing comment only when a space comes before '#'. "v #
        // note" gives "v", while "a#b" stays as it is.
        var comment = raw.IndexOf(" #", StringComparison.Ordinal);
        return (comment >= 0 ? raw[..comment] : raw).Trim();
    }
}
