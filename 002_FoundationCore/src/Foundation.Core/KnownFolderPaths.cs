/*
 * Resolves Windows special folders either to their real host locations or to virtual locations
 * under a sandbox described by a SandboxResolution. Both GetFolderPath overloads defer to
 * Environment.GetFolderPath when no sandbox is active and otherwise build the path from the
 * sandbox roots through ResolveSandboxFolder. GetHostFolderPath first asks the shell through
 * SHGetKnownFolderPath, then falls back to the Environment path, rewriting it when the APPDATA or
 * USERPROFILE variables disagree with what the shell reports. MapHostPathToSandbox combines the
 * two: it pairs each folder's host path with its sandbox counterpart and rewrites the input's
 * prefix with TryRemapPrefix. If that fails, it tries drive-root Programs and Projects folders,
 * and otherwise reports a containment violation.
 */
using System.Runtime.InteropServices;

namespace Foundation.Core;

/// <summary>Provides shell-accurate folder resolution that matches Windows Shell mechanisms rather than unreliable registry reads.</summary>
public static class KnownFolderPaths
{
    /// <summary>
    /// Identifiers passed to SHGetKnownFolderPath; they are paired with SpecialFolder values only
    /// by the switch in TryGetWinKnownFolder, so a new folder needs both an identifier here and a
    /// case there.
    /// </summary>
    private static readonly Guid FolderProfileId = new("5E6C858F-0E22-4760-9AFE-EA3317B67173");
    private static readonly Guid FolderLocalAppDataId = new("F1B32785-6FBA-4FCF-9D55-7B8E7F157091");
    private static readonly Guid FolderRoamingAppDataId = new("3EB685DB-65F9-4CF6-A03A-E3EF65729F3D");
    private static readonly Guid FolderDesktopId = new("B4BFCC3A-DB2C-424C-B029-7FE99A87C641");
    private static readonly Guid FolderDocumentsId = new("FDD39AD0-238F-46AF-ADB4-6C85480369C7");
    private static readonly Guid FolderProgramFilesId = new("905E63B6-C1BF-494E-B29C-65B732D3D21A");
    private static readonly Guid FolderProgramFilesX86Id = new("7C5A40EF-A0FB-4BFC-874A-C0F2E0B9FA8E");
    private static readonly Guid FolderCommonAppDataId = new("62AB5D82-FDC1-4DC3-A9DD-070D1D495D97");
    private static readonly Guid FolderCommonProgramsId = new("0139D44E-6AFE-49F2-8690-3DAFCAE6FFB8");
    private static readonly Guid FolderCommonStartMenuId = new("A4115719-D62E-491D-AA7C-E74B8BE3B067");
    private static readonly Guid FolderCommonDesktopId = new("C4AA340D-F20F-4863-AFEF-F87EF2E6BA25");
    private static readonly Guid FolderWindowsId = new("F38BF404-1D43-42F2-9305-67DE0B28FC23");
    private static readonly Guid FolderSystemId = new("1AC14E77-02E7-4E5D-B744-2EB1AE5198B7");
    private static readonly Guid FolderSystemX86Id = new("D65231B0-B2F1-4857-A4CE-A8E7C6EA7D27");

    /// <summary>
    /// Bit flags OR'd into dwFlags per folder in TryGetWinKnownFolder; Desktop and Documents are
    /// queried with only the DontVerify bit, every other mapped folder with both.
    /// </summary>
    private const uint KfFlagDefaultPath = 0x400;
    private const uint KfFlagDontVerify = 0x4000;

    /// <summary>
    /// CharSet.Unicode matches the UTF-16 buffer read back with Marshal.PtrToStringUni; the int
    /// result is an HRESULT, where 0 means success.
    /// </summary>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
    private static extern int SHGetKnownFolderPath(in Guid rfid, uint dwFlags, nint hToken, out nint ppszPath);

    /// <summary>
    /// Order matters because MapHostPathToSandbox returns on the first prefix that matches: nested
    /// folders come before their parents (Startup, Programs, StartMenu, then ApplicationData, then
    /// UserProfile; System and SystemX86 before Windows), so a Start Menu path maps to the sandbox
    /// Start Menu rather than being rewritten as generic profile content.
    /// </summary>
    private static readonly Environment.SpecialFolder[] PrefixRemapOrder =
    [
        Environment.SpecialFolder.Startup,
        Environment.SpecialFolder.Programs,
        Environment.SpecialFolder.StartMenu,
        Environment.SpecialFolder.ApplicationData,
        Environment.SpecialFolder.LocalApplicationData,
        Environment.SpecialFolder.DesktopDirectory,
        Environment.SpecialFolder.MyDocuments,
        Environment.SpecialFolder.UserProfile,
        Environment.SpecialFolder.CommonDesktopDirectory,
        Environment.SpecialFolder.CommonPrograms,
        Environment.SpecialFolder.CommonStartMenu,
        Environment.SpecialFolder.CommonApplicationData,
        Environment.SpecialFolder.ProgramFilesX86,
        Environment.SpecialFolder.ProgramFiles,
        Environment.SpecialFolder.SystemX86,
        Environment.SpecialFolder.System,
        Environment.SpecialFolder.Windows
    ];

    /// <summary>Resolves a known folder safely respecting sandbox active flags.</summary>
    public static string GetFolderPath(Environment.SpecialFolder folder, SandboxResolution? sandbox = null)
    {
        // Without an explicit resolution, the current sandbox state is resolved again on every
        // call; passing one pins the result to that state.
        SandboxResolution res = sandbox ?? SandboxEnvironmentSeam.ResolveCurrent();
        if (!res.IsSandboxActive)
        {
            // Outside a sandbox, the behavior is identical to the framework call.
            return Environment.GetFolderPath(folder);
        }

        // Only a computed string is returned; nothing is created or checked on disk.
        return ResolveSandboxFolder(folder, res);
    }

    /// <summary>Resolves a known folder with explicit Special Folder Option safely respecting sandbox active flags.</summary>
    public static string GetFolderPath(Environment.SpecialFolder folder, Environment.SpecialFolderOption option, SandboxResolution? sandbox = null)
    {
        SandboxResolution res = sandbox ?? SandboxEnvironmentSeam.ResolveCurrent();
        if (!res.IsSandboxActive)
        {
            // Outside a sandbox, the framework applies the option itself.
            return Environment.GetFolderPath(folder, option);
        }

        string mapped = ResolveSandboxFolder(folder, res);
        // Inside a sandbox, only SpecialFolderOption.Create touches the disk; None and DoNotVerify
        // return the mapped string as is.
        if (option == Environment.SpecialFolderOption.Create && !string.IsNullOrWhiteSpace(mapped))
        {
            Directory.CreateDirectory(mapped);
        }

        return mapped;
    }

    /// <summary>Resolves the sandboxed folder for locally installed programs.</summary>
    public static string ResolveLocalProgramsDirectory(SandboxResolution? sandbox = null)
    {
        // With no SystemDriveRoot or SandboxProfileDir set, this yields
        // SandboxRoot\C\Users\Sandbox\AppData\Local\Programs.
        string local = GetFolderPath(Environment.SpecialFolder.LocalApplicationData, sandbox);
        return Path.Combine(local, "Programs");
    }

    /// <summary>Resolves the physical host path directly via Windows Shell API, avoiding host reads from inside sandboxed environment blocks.</summary>
    public static string GetHostFolderPath(Environment.SpecialFolder folder)
    {
        // The shell API exists only on Windows, so other platforms get the plain framework answer.
        if (!OperatingSystem.IsWindows())
        {
            return Environment.GetFolderPath(folder);
        }

        // 1. Try strict Windows Shell SHGetKnownFolderPath
        string? physical = TryGetWinKnownFolder(folder);
        // A path counts only when the shell returned success and a non-blank string; anything else
        // drops to the fallbacks.
        if (!string.IsNullOrWhiteSpace(physical))
        {
            return physical;
        }

        // 2. Fallback: Remap Environment API paths from sandbox paths to genuine host paths by comparing with Environment.SpecialFolder.UserProfile
        string standardFallback = Environment.GetFolderPath(folder);

        // Programs, StartMenu and Startup have no case in TryGetWinKnownFolder, so step 1 always
        // yields null for them and this block is their only remapping.
        if (folder is Environment.SpecialFolder.Programs or Environment.SpecialFolder.StartMenu or Environment.SpecialFolder.Startup)
        {
            string? physicalAppData = TryGetWinKnownFolder(Environment.SpecialFolder.ApplicationData);
            string? envAppData = Environment.GetEnvironmentVariable("APPDATA");

            if (!string.IsNullOrWhiteSpace(physicalAppData))
            {
                string physicalNorm = SandboxEnvironmentSeam.NormalizePath(physicalAppData);
                if (!string.IsNullOrWhiteSpace(envAppData))
                {
                    string envNorm = SandboxEnvironmentSeam.NormalizePath(envAppData);
                    // Remapping happens only when the process's APPDATA differs from the shell's
                    // roaming AppData; when they match, the framework path is returned unchanged.
                    if (!string.Equals(physicalNorm, envNorm, StringComparison.OrdinalIgnoreCase))
                    {
                        if (!string.IsNullOrWhiteSpace(standardFallback) && TryRemapPrefix(SandboxEnvironmentSeam.NormalizePath(standardFallback), envNorm, physicalNorm, out string mapped))
                        {
                            return mapped;
                        }

                        // If the framework path is blank or not under APPDATA, the path is rebuilt
                        // from the shell's AppData; the default arm covers Startup.
                        string startMenuPath = Path.Combine(physicalNorm, "Microsoft", "Windows", "Start Menu");
                        return folder switch
                        {
                            Environment.SpecialFolder.Programs => Path.Combine(startMenuPath, "Programs"),
                            Environment.SpecialFolder.StartMenu => startMenuPath,
                            _ => Path.Combine(startMenuPath, "Programs", "Startup")
                        };
                    }
                }
            }
        }

        // These folders do have shell cases but are queried without the DefaultPath bit, so step 1
        // can still fail; this block rebuilds them from the profile.
        if (folder is Environment.SpecialFolder.Desktop or Environment.SpecialFolder.MyDocuments or Environment.SpecialFolder.DesktopDirectory)
        {
            string? physicalProfile = TryGetWinKnownFolder(Environment.SpecialFolder.UserProfile);
            string? envProfile = Environment.GetEnvironmentVariable("USERPROFILE");

            if (!string.IsNullOrWhiteSpace(physicalProfile))
            {
                // Both sides pass through TryToLongPath as well as NormalizePath, so differing
                // path forms of the same profile can compare equal before the case-insensitive
                // check.
                string physicalNorm = SandboxEnvironmentSeam.TryToLongPath(SandboxEnvironmentSeam.NormalizePath(physicalProfile));
                string folderName = folder is Environment.SpecialFolder.Desktop or Environment.SpecialFolder.DesktopDirectory ? "Desktop" : "Documents";

                if (!string.IsNullOrWhiteSpace(envProfile))
                {
                    string envNorm = SandboxEnvironmentSeam.TryToLongPath(SandboxEnvironmentSeam.NormalizePath(envProfile));
                    if (!string.Equals(physicalNorm, envNorm, StringComparison.OrdinalIgnoreCase))
                    {
                        // The framework path gets the same normalization as envNorm so the prefix
                        // comparison in TryRemapPrefix lines up.
                        string cleanFallback = string.IsNullOrWhiteSpace(standardFallback) ? string.Empty : SandboxEnvironmentSeam.TryToLongPath(SandboxEnvironmentSeam.NormalizePath(standardFallback));
                        if (!string.IsNullOrWhiteSpace(cleanFallback) && TryRemapPrefix(cleanFallback, envNorm, physicalNorm, out string mapped))
                        {
                            return mapped;
                        }

                        // Forced remap fallback if prefix normalization is symbolic-link symlinked e.g. C:\Users\user-sandbox vs C:\Users\user
                        return Path.Combine(physicalNorm, folderName);
                    }
                }
            }
        }

        // Reached for every other folder, when the environment variables match the shell or are
        // missing, or when the shell lookups failed.
        return standardFallback;
    }

    /// <summary>Maps a physical host path into its sandboxed virtual equivalent via longest-prefix matching.</summary>
    public static string MapHostPathToSandbox(string hostPath, SandboxResolution? sandbox = null)
    {
        // Null, empty or whitespace input throws before any sandbox resolution.
        ArgumentException.ThrowIfNullOrWhiteSpace(hostPath);
        SandboxResolution res = sandbox ?? SandboxEnvironmentSeam.ResolveCurrent();
        string cleanInput = SandboxEnvironmentSeam.NormalizePath(hostPath);

        // Paths already inside the sandbox come back only normalized, so mapping an already-mapped
        // path returns it again.
        if (!res.IsSandboxActive || SandboxEnvironmentSeam.IsPathWithinSandbox(cleanInput, res))
        {
            return cleanInput;
        }

        // Match specific host folder competitors in prioritized sequence
        foreach (Environment.SpecialFolder folder in PrefixRemapOrder)
        {
            // Each iteration calls GetHostFolderPath, which may call the shell and read
            // environment variables, so one mapping can cost up to one lookup per entry in
            // PrefixRemapOrder.
            string? host = GetHostFolderPath(folder);
            if (string.IsNullOrWhiteSpace(host))
            {
                continue;
            }

            string cleanHost = SandboxEnvironmentSeam.NormalizePath(host);
            string target = ResolveSandboxFolder(folder, res);

            // The first matching folder wins, which is why PrefixRemapOrder lists deeper folders
            // first.
            if (TryRemapPrefix(cleanInput, cleanHost, target, out string mapped))
            {
                return mapped;
            }
        }

        // Drive Root fallback mapping
        string? drive = Path.GetPathRoot(cleanInput);
        // Both the input's root, such as D:\, and the sandbox's StorageDriveRoot must be non-blank
        // for the drive fallback to run.
        if (!string.IsNullOrWhiteSpace(drive) && !string.IsNullOrWhiteSpace(res.StorageDriveRoot))
        {
            string cleanDrive = SandboxEnvironmentSeam.NormalizePath(drive);
            foreach (string sub in new[]
            {
                "Programs",
                "Projects"
            })
            {
                // For input D:\Projects\app on root D:\, matchPrefix is D:\Projects and the result
                // is StorageDriveRoot\Projects\app; other top-level folders on the drive do not
                // match.
                string matchPrefix = SandboxEnvironmentSeam.NormalizePath(Path.Combine(cleanDrive, sub));
                string replacePrefix = SandboxEnvironmentSeam.NormalizePath(Path.Combine(res.StorageDriveRoot, sub));
                if (TryRemapPrefix(cleanInput, matchPrefix, replacePrefix, out string mapped))
                {
                    return mapped;
                }
            }
        }

        // Fail-closed violation
        SandboxEnvironmentSeam.ThrowContainmentViolation($"Fail-Closed Sandbox Containment Violation: Host path '{cleanInput}' cannot be mapped safely inside sandbox '{res.SandboxRoot}'.");
        // Runs only if ThrowContainmentViolation returns, in which case the unmapped normalized
        // input is handed back.
        return cleanInput;
    }

    /// <summary>Invokes native Windows Shell API to retrieve the specified known folder path.</summary>
    private static string? TryGetWinKnownFolder(Environment.SpecialFolder folder)
    {
        (Guid Id, uint Flags)? kf = folder switch
        {
            Environment.SpecialFolder.UserProfile => (FolderProfileId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.LocalApplicationData => (FolderLocalAppDataId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.ApplicationData => (FolderRoamingAppDataId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.Desktop or
            Environment.SpecialFolder.DesktopDirectory => (FolderDesktopId, KfFlagDontVerify),
            Environment.SpecialFolder.MyDocuments => (FolderDocumentsId, KfFlagDontVerify),
            Environment.SpecialFolder.ProgramFiles => (FolderProgramFilesId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.ProgramFilesX86 => (FolderProgramFilesX86Id, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.CommonApplicationData => (FolderCommonAppDataId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.CommonPrograms => (FolderCommonProgramsId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.CommonStartMenu => (FolderCommonStartMenuId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.CommonDesktopDirectory => (FolderCommonDesktopId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.Windows => (FolderWindowsId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.System => (FolderSystemId, KfFlagDefaultPath | KfFlagDontVerify),
            Environment.SpecialFolder.SystemX86 => (FolderSystemX86Id, KfFlagDefaultPath | KfFlagDontVerify),
            _ => null
        };

        // Folders without a shell case, such as Programs, StartMenu and Startup, return null so
        // that GetHostFolderPath uses its fallbacks.
        if (kf is null)
        {
            return null;
        }

        (Guid id, uint flags) = kf.Value;
        // Set before the try so that the finally block sees zero if the call throws before
        // assigning the pointer.
        nint outPath = nint.Zero;
        try
        {
            int result = SHGetKnownFolderPath(in id, flags, nint.Zero, out outPath);
            // The string is copied out of the native buffer here, before the finally block frees
            // it.
            return result == 0 && outPath != nint.Zero ? Marshal.PtrToStringUni(outPath) : null;
        }
        finally
        {
            if (outPath != nint.Zero)
            {
                // The shell allocates the buffer with the COM task allocator, so it is freed with
                // FreeCoTaskMem whenever a pointer came back, even on a failing HRESULT.
                Marshal.FreeCoTaskMem(outPath);
            }
        }
    }

    /// <summary>Performs strict case-insensitive longest-prefix substitution from host base to target sandboxed prefix.</summary>
    private static bool TryRemapPrefix(string normInput, string hostPrefix, string targetPrefix, out string mapped)
    {
        // An exact match maps to the target prefix itself, with no trailing remainder.
        if (string.Equals(normInput, hostPrefix, StringComparison.OrdinalIgnoreCase))
        {
            mapped = targetPrefix;
            return true;
        }

        // Requiring a separator after the prefix stops partial-name matches: C:\Program Files does
        // not match C:\Program Files (x86)\App.
        string prefixWithSep = hostPrefix.EndsWith(Path.DirectorySeparatorChar) ? hostPrefix : hostPrefix + Path.DirectorySeparatorChar;

        if (normInput.StartsWith(prefixWithSep, StringComparison.OrdinalIgnoreCase))
        {
            // The remainder keeps the input's own casing, because only the prefix comparison
            // ignores case.
            string remainder = normInput[prefixWithSep.Length..];
            mapped = Path.Combine(targetPrefix, remainder);
            return true;
        }

        // On failure, mapped holds the unchanged input, so callers must test the return value
        // rather than the out value.
        mapped = normInput;
        return false;
    }

    /// <summary>Evaluates the virtual non-host target directory mapping for a specified folder enum inside the sandbox.</summary>
    private static string ResolveSandboxFolder(Environment.SpecialFolder folder, SandboxResolution res)
    {
        // Defaults: a missing SystemDriveRoot becomes SandboxRoot\C, and a missing
        // SandboxProfileDir becomes that drive's Users\Sandbox.
        string sysDrive = res.SystemDriveRoot ?? Path.Combine(res.SandboxRoot, "C");
        string profile = res.SandboxProfileDir ?? Path.Combine(sysDrive, "Users", "Sandbox");

        string appData = Path.Combine(profile, "AppData", "Roaming");
        string startMenu = Path.Combine(appData, "Microsoft", "Windows", "Start Menu");
        string programs = Path.Combine(startMenu, "Programs");
        string programData = Path.Combine(sysDrive, "ProgramData");

        // Desktop and DesktopDirectory share one target, and any unlisted folder falls to
        // profile\<enum name>, e.g. Favorites becomes profile\Favorites.
        return folder switch
        {
            Environment.SpecialFolder.UserProfile => profile,
            Environment.SpecialFolder.LocalApplicationData => Path.Combine(profile, "AppData", "Local"),
            Environment.SpecialFolder.ApplicationData => appData,
            Environment.SpecialFolder.Desktop or
            Environment.SpecialFolder.DesktopDirectory => Path.Combine(profile, "Desktop"),
            Environment.SpecialFolder.MyDocuments => Path.Combine(profile, "Documents"),
            Environment.SpecialFolder.Programs => programs,
            Environment.SpecialFolder.StartMenu => startMenu,
            Environment.SpecialFolder.Startup => Path.Combine(programs, "Startup"),
            Environment.SpecialFolder.ProgramFiles => Path.Combine(sysDrive, "Program Files"),
            Environment.SpecialFolder.ProgramFilesX86 => Path.Combine(sysDrive, "Program Files (x86)"),
            Environment.SpecialFolder.CommonApplicationData => programData,
            Environment.SpecialFolder.CommonStartMenu => Path.Combine(programData, "Microsoft", "Windows", "Start Menu"),
            Environment.SpecialFolder.CommonPrograms => Path.Combine(programData, "Microsoft", "Windows", "Start Menu", "Programs"),
            Environment.SpecialFolder.CommonDesktopDirectory => Path.Combine(sysDrive, "Users", "Public", "Desktop"),
            Environment.SpecialFolder.Windows => Path.Combine(sysDrive, "Windows"),
            Environment.SpecialFolder.System => Path.Combine(sysDrive, "Windows", "System32"),
            Environment.SpecialFolder.SystemX86 => Path.Combine(sysDrive, "Windows", "SysWOW64"),
            _ => Path.Combine(profile, folder.ToString())
        };
    }
}
