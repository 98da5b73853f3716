/*
 * Decides, from environment variables or a supplied map, whether a sandbox is active and where its
 * roots lie, and enforces that paths stay inside those roots. Resolve builds a SandboxResolution,
 * filling default C, D and profile locations under the root. ValidateResolution then rejects any
 * root that overlaps protected host folders, checking both the path and the real folder behind a
 * subst drive letter. AssertSandboxPathIfActive and IsPathWithinSandbox test candidate paths
 * against the allowed roots and their subst backings. Violations are InvalidOperationException
 * tagged with ExitCode 3 in Data, which IsContainmentViolation finds anywhere in the
 * inner-exception chain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;

namespace Foundation.Core;

/// <summary>
/// WP-30 Isolated Sandbox Environment Containment Seam.
/// Provides real, auditable, fail-closed containment if and only if explicit sandbox variables
/// are present in the host process environment. Default: Completely inert (1:1 backward compatible).
/// </summary>
public static class SandboxEnvironmentSeam
{
    /// <summary>
    /// Value stored under the "ExitCode" key of Exception.Data by ThrowContainmentViolation and
    /// matched by IsContainmentViolation; both sides must use the same number.
    /// </summary>
    public const int ContainmentExitCode = 3;

    public const string EnvSandboxRoot = "FOUNDATION_SANDBOX_ROOT";
    /// <summary>
    /// A truthy value ("1", "true" or "yes", any case) for this variable forces an inactive
    /// resolution even when a sandbox root is also set.
    /// </summary>
    public const string EnvIsolatedTest = "APP_ISOLATED_TEST";
    public const string EnvSandboxCDrive = "SANDBOX_C_DRIVE";
    public const string EnvSandboxDDrive = "SANDBOX_D_DRIVE";
    public const string EnvSandboxRemovableDrive = "SANDBOX_REMOVABLE_DRIVE";
    public const string EnvSandboxDiscDrive = "SANDBOX_DISC_DRIVE";
    public const string EnvSandboxProfileDir = "FOUNDATION_SANDBOX_PROFILE_DIR";

    /// <summary>
    /// Any overlap with these folders, in either direction, counts as a collision; they are
    /// compared without 8.3 expansion and get no temp-folder exemption.
    /// </summary>
    private static readonly Environment.SpecialFolder[] SystemProtectedFolders =
    {
        Environment.SpecialFolder.Windows,
        Environment.SpecialFolder.System,
        Environment.SpecialFolder.ProgramFiles,
        Environment.SpecialFolder.ProgramFilesX86,
        Environment.SpecialFolder.CommonApplicationData
    };

    /// <summary>
    /// A sandbox path that contains one of these folders always collides, but a path inside one is
    /// allowed when it also lies below the host temp folder, for example
    /// LocalApplicationData\Temp\run1.
    /// </summary>
    private static readonly Environment.SpecialFolder[] UserProtectedFolders =
    {
        Environment.SpecialFolder.UserProfile,
        Environment.SpecialFolder.LocalApplicationData,
        Environment.SpecialFolder.ApplicationData,
        Environment.SpecialFolder.DesktopDirectory,
        Environment.SpecialFolder.MyDocuments,
        Environment.SpecialFolder.Programs,
        Environment.SpecialFolder.StartMenu,
        Environment.SpecialFolder.Startup
    };

    /// <summary>
    /// Resolves the current sandbox resolution reading explicit environment variables.
    /// </summary>
    public static SandboxResolution ResolveCurrent()
    {
        // Null makes ReadEnv read the live process environment, so each call re-reads the
        // variables and nothing is cached between calls.
        return Resolve(null);
    }

    /// <summary>
    /// Resolves a sandbox resolution from a provided environment map (used for subprocess spawning & tests).
    /// </summary>
    public static SandboxResolution Resolve(IReadOnlyDictionary<string, string>? envOverride)
    {
        // The opt-out is checked before the root, so it wins over every other sandbox variable.
        var isolated = ReadEnv(envOverride, EnvIsolatedTest);
        if (IsTruthy(isolated))
        {
            return SandboxResolution.Inactive;
        }

        var root = ReadEnv(envOverride, EnvSandboxRoot);
        // Without a root, all other sandbox variables are ignored and the result is inactive.
        if (string.IsNullOrWhiteSpace(root))
        {
            return SandboxResolution.Inactive;
        }

        var normalizedRoot = NormalizePath(root);
        // Example: with root D:\sb and no drive variables, the C drive becomes D:\sb\C, the D
        // drive D:\sb\D, and the profile D:\sb\C\Users\Sandbox.
        var cDrive = NormalizeDriveOrPath(ReadEnv(envOverride, EnvSandboxCDrive)) ?? Path.Combine(normalizedRoot, "C");
        var dDrive = NormalizeDriveOrPath(ReadEnv(envOverride, EnvSandboxDDrive)) ?? Path.Combine(normalizedRoot, "D");
        var profileDir = ReadEnv(envOverride, EnvSandboxProfileDir);
        var normalizedProfile = !string.IsNullOrWhiteSpace(profileDir)
            ? NormalizePath(profileDir)
            : Path.Combine(cDrive, "Users", "Sandbox");

        // Removable and disc roots stay null when unset. The registry paths are derived only from
        // the root and are not among the paths validated below.
        var resolution = new SandboxResolution(
            IsSandboxActive: true,
            SandboxRoot: normalizedRoot,
            SystemDriveRoot: cDrive,
            StorageDriveRoot: dDrive,
            RemovableDriveRoot: NormalizeDriveOrPath(ReadEnv(envOverride, EnvSandboxRemovableDrive)),
            DiscDriveRoot: NormalizeDriveOrPath(ReadEnv(envOverride, EnvSandboxDiscDrive)),
            SandboxProfileDir: normalizedProfile,
            RegistryHivePath: Path.Combine(normalizedRoot, "registry", "registry.hive.json"),
            RegistryBaselinePath: Path.Combine(normalizedRoot, "registry", "registry.baseline.json"),
            RegistryLockPath: Path.Combine(normalizedRoot, "locks", "registry.hive.lock"));

        // Validation runs before returning, so a colliding active configuration throws here
        // instead of reaching the caller.
        ValidateResolution(resolution);
        return resolution;
    }

    /// <summary>
    /// Validates that a resolved sandbox configuration does not collide with protected host OS/System
    /// directories such as AppData, Desktop, Programs, Users, ProgramFiles, or C:\Windows.
    /// </summary>
    public static void ValidateResolution(SandboxResolution resolution)
    {
        // An inactive resolution returns immediately, so no path in it is checked.
        ArgumentNullException.ThrowIfNull(resolution);
        
        if (!resolution.IsSandboxActive)
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(resolution.SandboxRoot))
        {
            ThrowContainmentViolation("Active sandbox configuration is missing SandboxRoot.");
        }

        // Built without declared drives, so only letters that QueryDosDevice reports as subst are
        // exempt from the drive-root impersonation check in IsHostProtectedCollision.
        var substRoots = BuildVirtualSubstDriveSet(resolution);

        var levels = new[]
        {
            resolution.SandboxRoot,
            resolution.SystemDriveRoot,
            resolution.StorageDriveRoot,
            resolution.RemovableDriveRoot,
            resolution.DiscDriveRoot,
            resolution.SandboxProfileDir
        };

        // Each non-blank root is checked twice: as given, and through the backing folder of its
        // drive letter when that letter is a subst drive.
        foreach (var path in levels)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                continue;
            }

            var norm = NormalizePath(path);

            if (IsHostProtectedCollision(norm, substRoots))
            {
                ThrowContainmentViolation($"Sandbox path '{norm}' collides with protected host OS, user profile, Programs, or Projects directory.");
            }

            // The backing comes from the drive letter alone, so for S:\work this checks the whole
            // folder that S: maps to, not the work subfolder.
            var realBacking = TryResolveSubstBackingDirectory(norm);
            if (!string.IsNullOrWhiteSpace(realBacking) && IsHostProtectedCollision(realBacking, substRoots))
            {
                ThrowContainmentViolation($"Sandbox drive '{norm}' subst backing path '{realBacking}' collides with protected host directory.");
            }
        }
    }

    /// <summary>
    /// Asserts that a given candidate path lies strictly within the active sandbox roots.
    /// Throws fail-closed containment violation exception (ExitCode 3) if outside sandbox when active.
    /// </summary>
    public static string AssertSandboxPathIfActive(string candidatePath, SandboxResolution? sandbox = null)
    {
        // A blank path throws ArgumentException, not a containment violation. The path is
        // normalized even when the sandbox is inactive, so callers always get the normalized form
        // back.
        ArgumentException.ThrowIfNullOrWhiteSpace(candidatePath);
        var normalizedPath = NormalizePath(candidatePath);
        // Passing no resolution re-resolves from the environment, which can itself throw if the
        // configured roots collide with host folders.
        var res = sandbox ?? ResolveCurrent();

        // When the sandbox is inactive every path passes.
        if (res.IsSandboxActive && !IsPathWithinSandbox(normalizedPath, res))
        {
            ThrowContainmentViolation($"Fail-Closed Sandbox Containment Violation: Path '{normalizedPath}' escapes active sandbox '{res.SandboxRoot}'.");
        }

        return normalizedPath;
    }

    /// <summary>
    /// Non-throwing check to see if a path resides inside the active sandbox.
    /// Returns false if sandbox is not active.
    /// </summary>
    public static bool IsPathWithinSandbox(string candidatePath, SandboxResolution? sandbox = null)
    {
        if (string.IsNullOrWhiteSpace(candidatePath))
        {
            return false;
        }

        var res = sandbox ?? ResolveCurrent();
        if (!res.IsSandboxActive)
        {
            return false;
        }

        string normalized;
        // A path that cannot be normalized, such as one with invalid characters, counts as outside
        // the sandbox.
        try
        {
            normalized = NormalizePath(candidatePath);
        }
        catch
        {
            return false;
        }

        // With declared drives included, letters other than C: and D: that lack host markers also
        // count as subst. This widens the impersonation exemption compared with
        // ValidateResolution.
        var substRoots = BuildVirtualSubstDriveSet(res, true);
        // A collision overrides containment: a path inside an allowed root is still refused if it
        // overlaps a protected host folder.
        if (IsHostProtectedCollision(normalized, substRoots))
        {
            return false;
        }

        // The allowed roots are every declared root plus, for subst drives, the same path mapped
        // onto the backing folder; the search stops at the first match.
        var allowedRoots = EnumerateAllowedRoots(res);
        foreach (var root in allowedRoots)
        {
            if (IsChildPath(normalized, root, allowEqual: true))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Evaluates whether a thrown exception was caused by a sandbox containment violation (ExitCode 3).
    /// Traverses up the inner exception chain to detect fail-closed containment behavior.
    /// </summary>
    public static bool IsContainmentViolation(Exception ex)
    {
        // The chain is walked from outer to inner. Only InvalidOperationException counts, and the
        // Data value is compared as text, so a boxed int 3 and the string "3" both match.
        for (var current = ex; current is not null; current = current.InnerException)
        {
            if (current is InvalidOperationException && current.Data.Contains("ExitCode"))
            {
                if (int.TryParse(current.Data["ExitCode"]?.ToString(), out var code) && code == ContainmentExitCode)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Throws a fail-closed Sandbox Containment Violation exception with structured exit code tracking.
    /// </summary>
    [DoesNotReturn]
    public static void ThrowContainmentViolation(string message, Exception? innerException = null)
    {
        // Data is set before the throw so that any catcher can recognise the exception with
        // IsContainmentViolation.
        var ex = new InvalidOperationException(message, innerException);
        ex.Data["ExitCode"] = ContainmentExitCode;
        throw ex;
    }

    /// <summary>
    /// Native Win32 QueryDosDevice P/Invoke.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "QueryDosDeviceW")]
    private static extern int QueryDosDeviceNative(string lpDeviceName, System.Text.StringBuilder lpTargetPath, int ucchMax);

    /// <summary>
    /// Resolves if a drive letter (e.g. "C:\") is a DOS subst virtual drive and returns its real backing host path.
    /// </summary>
    public static string? TryResolveSubstBackingDirectory(string driveOrPath)
    {
        // On other operating systems there is no subst lookup, so callers check only the raw
        // paths.
        if (!OperatingSystem.IsWindows() || string.IsNullOrWhiteSpace(driveOrPath))
        {
            return null;
        }

        // Accepts forms such as "S:", "S:\x", quoted paths or "\\?\S:\x"; only the drive letter is
        // used.
        var candidate = StripExtendedPrefix(driveOrPath.Trim().Trim('"'));
        if (candidate.Length < 2 || !char.IsAsciiLetter(candidate[0]) || candidate[1] != ':')
        {
            return null;
        }

        var driveLetter = char.ToUpperInvariant(candidate[0]);
        var deviceName = $"{driveLetter}:";

        var targetBuf = new System.Text.StringBuilder(1024);
        // QueryDosDevice returns the number of characters stored; 0 means failure, for example a
        // letter that is not mapped.
        var len = QueryDosDeviceNative(deviceName, targetBuf, targetBuf.Capacity);
        if (len <= 0)
        {
            return null;
        }

        var rawTarget = targetBuf.ToString();
        // Subst targets appear as \??\ followed by a Win32 path. Other targets, such as the
        // \Device\... names of ordinary volumes, fall through to null, so plain disk letters are
        // not treated as subst.
        if (rawTarget.StartsWith(@"\??\", StringComparison.OrdinalIgnoreCase))
        {
            var backingPath = rawTarget[4..];
            // Volume GUID targets have no plain folder to map to, so they are treated as not
            // subst.
            if (backingPath.StartsWith("Volume{", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (backingPath.StartsWith(@"UNC\", StringComparison.OrdinalIgnoreCase))
            {
                // Example: \??\UNC\host\share becomes \\host\share.
                backingPath = @"\\" + backingPath[4..];
            }

            return NormalizePath(backingPath);
        }

        return null;
    }

    /// <summary>
    /// Returns a snapshot with case-insensitive keys. If two variables differ only in case, the
    /// later one overwrites the earlier.
    /// </summary>
    public static Dictionary<string, string?> GetProcessEnvironment()
    {
        var dict = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
        foreach (System.Collections.DictionaryEntry entry in Environment.GetEnvironmentVariables())
        {
            if (entry.Key is string key)
            {
                dict[key] = entry.Value?.ToString();
            }
        }

        return dict;
    }

    // --- Internal Helpers ---

    /// <summary>
    /// Uses native Win32 GetLongPathNameW to expand 8.3 short alias names.
    /// </summary>
    internal static string TryToLongPath(string path)
    {
        // On other operating systems the input is returned unchanged and unnormalized.
        if (!OperatingSystem.IsWindows() || string.IsNullOrWhiteSpace(path))
        {
            return path;
        }

        try
        {
            var fullPath = NormalizePath(path);
            var stack = new Stack<string>();
            var current = fullPath;
            // GetLongPathName needs an existing path, so the loop walks up to the deepest existing
            // ancestor. Missing tail names are pushed and re-appended after expansion.
            while (!Directory.Exists(current) && !File.Exists(current))
            {
                var parent = Path.GetDirectoryName(current);
                // The loop stops at the root, where GetDirectoryName returns null, or when the
                // parent does not change.
                if (string.IsNullOrWhiteSpace(parent) || string.Equals(parent, current, StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
                stack.Push(Path.GetFileName(current));
                current = parent;
            }

            if (Directory.Exists(current) || File.Exists(current))
            {
                var buf = new System.Text.StringBuilder(1024);
                var len = GetLongPathNameNative(current, buf, (uint)buf.Capacity);

                // If the buffer is too small, the return value is the required size including the
                // terminator, so the call is retried once with that size.
                if (len > buf.Capacity)
                {
                    buf = new System.Text.StringBuilder((int)len + 1);
                    len = GetLongPathNameNative(current, buf, (uint)buf.Capacity);
                }

                // On failure (0) the short form is kept.
                if (len > 0 && buf.Length > 0)
                {
                    current = buf.ToString();
                }
            }

            while (stack.Count > 0)
            {
                current = Path.Combine(current, stack.Pop());
            }

            return NormalizePath(current);
        }
        catch (Exception)
        {
            return path;
        }
    }

    /// <summary>
    /// Native P/Invoke to GetLongPathNameW.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "GetLongPathNameW")]
    private static extern uint GetLongPathNameNative(string lpszShortPath, [Out] System.Text.StringBuilder lpszLongPath, uint cchBuffer);

    internal static string NormalizePath(string path)
    {
        var candidate = StripExtendedPrefix(path.Trim().Trim('"'));
        // Bare drive forms such as "c", "c:", "c:\" and "c:/" become "C:\" without calling
        // GetFullPath. GetFullPath("C:") would resolve to the current directory on that drive.
        if (candidate.Length >= 1 && candidate.Length <= 3 && char.IsAsciiLetter(candidate[0]) && (candidate.Length == 1 || (candidate[1] == ':' && (candidate.Length == 2 || candidate[2] == '/' || candidate[2] == '\\'))))
        {
            return $"{char.ToUpperInvariant(candidate[0])}:\\";
        }

        var fullPath = Path.GetFullPath(candidate);
        // Trailing separators are removed except at a root, so "C:\a\" and "C:\a" compare equal,
        // while "C:\" keeps the backslash that IsChildPath relies on.
        if (!string.Equals(fullPath, Path.GetPathRoot(fullPath), StringComparison.OrdinalIgnoreCase))
        {
            return fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        return fullPath;
    }

    /// <summary>
    /// Blank input becomes null so that the ?? defaults in Resolve apply.
    /// </summary>
    private static string? NormalizeDriveOrPath(string? raw)
    {
        if (string.IsNullOrWhiteSpace(raw))
        {
            return null;
        }
        return NormalizePath(raw);
    }

    /// <summary>
    /// Lazy iterator: subst lookups run only as far as IsPathWithinSandbox enumerates.
    /// </summary>
    private static IEnumerable<string> EnumerateAllowedRoots(SandboxResolution res)
    {
        var paths = new[]
        {
            res.SandboxRoot,
            res.SystemDriveRoot,
            res.StorageDriveRoot,
            res.RemovableDriveRoot,
            res.DiscDriveRoot,
            res.SandboxProfileDir
        };

        foreach (var p in paths)
        {
            if (!string.IsNullOrWhiteSpace(p))
            {
                var norm = NormalizePath(p);
                yield return norm;

                var real = TryResolveSubstBackingDirectory(norm);
                if (!string.IsNullOrWhiteSpace(real))
                {
                    // Example: if S: is a subst of E:\store and a root is S:\work, the root length
                    // 3 is cut off and E:\store\work is also yielded.
                    yield return NormalizePath(Path.Combine(real, norm[(Path.GetPathRoot(norm)?.Length ?? 0)..]));
                }
            }
        }
    }

    /// <summary>
    /// Only bare drive roots of the form X:\ are considered; roots that are folder paths are
    /// skipped.
    /// </summary>
    private static HashSet<string> BuildVirtualSubstDriveSet(SandboxResolution res, bool includeDeclaredDrives = false)
    {
        var substRoots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var driveCandidates = new[]
        {
            res.SystemDriveRoot,
            res.StorageDriveRoot,
            res.RemovableDriveRoot,
            res.DiscDriveRoot
        };

        foreach (var d in driveCandidates)
        {
            if (string.IsNullOrWhiteSpace(d))
            {
                continue;
            }

            var norm = NormalizePath(d);
            if (norm.Length == 3 && norm[1] == ':' && norm[2] == '\\')
            {
                var realBacking = TryResolveSubstBackingDirectory(norm);
                var isVirtualSubst = realBacking is not null;

                // Declared drives count as subst if not C:\ or D:\ and lacking host root markers (Windows, Programs, Projects, Users).
                if (!isVirtualSubst && includeDeclaredDrives)
                {
                    // Example: a declared E:\ that is not a subst and has no Windows, Programs,
                    // Projects or Users folder is counted. C: and D: count only if they are real
                    // subst drives.
                    if (!norm.StartsWith("C:", StringComparison.OrdinalIgnoreCase) &&
                        !norm.StartsWith("D:", StringComparison.OrdinalIgnoreCase) &&
                        !HasHostRootMarkers(norm))
                    {
                        isVirtualSubst = true;
                    }
                }

                if (isVirtualSubst)
                {
                    substRoots.Add(norm);
                }
            }
        }

        return substRoots;
    }

    /// <summary>
    /// These are live existence probes, so the result depends on the machine's drives.
    /// </summary>
    private static bool HasHostRootMarkers(string normDrive)
    {
        return Directory.Exists(Path.Combine(normDrive, "Windows")) ||
               Directory.Exists(Path.Combine(normDrive, "Programs")) ||
               Directory.Exists(Path.Combine(normDrive, "Projects")) ||
               Directory.Exists(Path.Combine(normDrive, "Users"));
    }

    private static bool IsHostProtectedCollision(string normPath, IReadOnlySet<string> substDriveRoots)
    {
        // The long form is used for the temp and user-folder comparisons; system folders are
        // compared against normPath as given.
        var normalizedLong = TryToLongPath(normPath);

        // Allow anything explicitly under the true host temp folder
        string? tempRaw = TryNormalize(Path.GetTempPath());
        string? tempNorm = tempRaw != null ? TryToLongPath(tempRaw) : null;

        var localAppDataRaw = TryNormalize(KnownFolderPaths.GetHostFolderPath(Environment.SpecialFolder.LocalApplicationData));
        var localAppDataNorm = localAppDataRaw != null ? TryToLongPath(localAppDataRaw) : null;
        
        // LocalApplicationData\Temp is computed in addition to GetTempPath, and being below either
        // one grants the temp exemption.
        var hostTempFallbackRaw = localAppDataNorm != null ? NormalizePath(Path.Combine(localAppDataNorm, "Temp")) : null;
        var hostTempFallbackNorm = hostTempFallbackRaw != null ? TryToLongPath(hostTempFallbackRaw) : null;

        // allowEqual is false, so only paths strictly below a temp folder are exempt, not the temp
        // folder itself.
        bool isUnderHostTemp = (tempNorm != null && IsChildPath(normalizedLong, tempNorm, allowEqual: false)) || 
                               (hostTempFallbackNorm != null && IsChildPath(normalizedLong, hostTempFallbackNorm, allowEqual: false));

        foreach (var folder in SystemProtectedFolders)
        {
            var protectedRaw = TryNormalize(KnownFolderPaths.GetHostFolderPath(folder));
            if (protectedRaw is null)
            {
                continue;
            }

            // Both directions are tested, so a path under C:\Windows and a path such as C:\ that
            // contains Program Files both collide.
            if (IsChildPath(protectedRaw, normPath, allowEqual: true) ||
                IsChildPath(normPath, protectedRaw, allowEqual: true))
            {
                return true;
            }
        }

        // Host user Programs directory
        if (localAppDataNorm != null)
        {
            // LocalApplicationData\Programs is checked before the temp exemption is consulted, so
            // that exemption never applies to it.
            var hostProgramsNorm = TryToLongPath(NormalizePath(Path.Combine(localAppDataNorm, "Programs")));
            if (IsChildPath(hostProgramsNorm, normalizedLong, allowEqual: true) ||
                IsChildPath(normalizedLong, hostProgramsNorm, allowEqual: true))
            {
                return true;
            }
        }

        foreach (var folder in UserProtectedFolders)
        {
            var protectedRaw = TryNormalize(KnownFolderPaths.GetHostFolderPath(folder));
            if (protectedRaw is null)
            {
                continue;
            }

            var protectedNorm = TryToLongPath(protectedRaw);
            // Containing a user folder always collides; being inside one collides unless the path
            // is under host temp.
            if (IsChildPath(protectedNorm, normalizedLong, allowEqual: true) ||
                (!isUnderHostTemp && IsChildPath(normalizedLong, protectedNorm, allowEqual: true)))
            {
                return true;
            }
        }

        // Detect if drive root matches host physical root (virtual drive impersonation fallback)
        var rootPath = Path.GetPathRoot(normPath);
        // The drive-root checks apply only to drives that are not in substDriveRoots.
        if (rootPath is not null && rootPath.Length > 0)
        {
            var normalizedRoot = NormalizePath(rootPath);
            
            // Only check impersonation if it's NOT a recognized legitimate subst drive
            if (!substDriveRoots.Contains(normalizedRoot))
            {
                // On a non-exempt drive, any path at or below X:\Programs or X:\Projects collides,
                // whatever the letter.
                if (IsChildPath(normPath, NormalizePath(Path.Combine(normalizedRoot, "Programs")), allowEqual: true) ||
                    IsChildPath(normPath, NormalizePath(Path.Combine(normalizedRoot, "Projects")), allowEqual: true))
                {
                    return true;
                }

                // Heuristic: If drive root contains Windows/Programs/Projects/Users or is D:\, treat as host OS root impersonation
                if (string.Equals(normPath, normalizedRoot, StringComparison.OrdinalIgnoreCase))
                {
                    // A bare non-exempt root collides if it has host markers, and D:\ collides
                    // regardless. Example: a D drive of "D:\" is rejected, while "D:\sb\D" passes
                    // this check.
                    if (HasHostRootMarkers(normalizedRoot) || normalizedRoot.StartsWith("D:", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private static bool IsChildPath(string candidate, string root, bool allowEqual)
    {
        // 8.3 short names contain '~', so both sides are expanded only then; otherwise the
        // comparison is purely textual.
        if (candidate.Contains('~') || root.Contains('~'))
        {
            candidate = TryToLongPath(candidate);
            root = TryToLongPath(root);
        }

        if (string.Equals(candidate, root, StringComparison.OrdinalIgnoreCase))
        {
            return allowEqual;
        }

        // The separator is appended so that C:\sandbox2 is not treated as a child of C:\sandbox;
        // roots such as C:\ already end with it.
        var rootWithSep = root.EndsWith(Path.DirectorySeparatorChar) ? root : root + Path.DirectorySeparatorChar;
        return candidate.StartsWith(rootWithSep, StringComparison.OrdinalIgnoreCase);
    }

    private static string StripExtendedPrefix(string path)
    {
        // The UNC form is tested first because it also starts with \\?\. Example:
        // \\?\UNC\host\share becomes \\host\share.
        if (path.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase))
        {
            return @"\\" + path[8..];
        }

        if (path.StartsWith(@"\\?\", StringComparison.OrdinalIgnoreCase))
        {
            return path[4..];
        }

        return path;
    }

    private static string? TryNormalize(string? raw)
    {
        try
        {
            // Exceptions from NormalizePath become null, so folders that cannot be resolved are
            // skipped by the callers.
            return string.IsNullOrWhiteSpace(raw) ? null : NormalizePath(raw);
        }
        catch
        {
            return null;
        }
    }

    private static string? ReadEnv(IReadOnlyDictionary<string, string>? overrideMap, string key)
    {
        if (overrideMap is not null)
        {
            // The key is matched case-insensitively by scanning the map. A missing key gives a
            // default pair whose Value is null. When a map is given, the process environment is
            // not consulted at all.
            var val = overrideMap.FirstOrDefault(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)).Value;
            return string.IsNullOrWhiteSpace(val) ? null : val.Trim();
        }

        var system = Environment.GetEnvironmentVariable(key);
        return string.IsNullOrWhiteSpace(system) ? null : system.Trim();
    }

    private static bool IsTruthy(string? value)
    {
        // Comparison ignores case; "0", "false" and every other value give false.
        return !string.IsNullOrWhiteSpace(value) &&
               (value.Equals("1", StringComparison.OrdinalIgnoreCase) ||
                value.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                value.Equals("yes", StringComparison.OrdinalIgnoreCase));
    }
}
