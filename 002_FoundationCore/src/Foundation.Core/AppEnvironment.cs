/*
 * Resolves an app's runtime settings once, in the constructor, from command-line arguments,
 * environment variables and fixed defaults, and exposes them as read-only properties. The app id
 * is lowercased and also turned into an uppercase environment-variable prefix. Each path takes the
 * first non-blank value among its flag, the prefixed variable, the generic variables and a
 * default. The data directory must be resolved first, because the default config and log paths are
 * built from it. Static helpers strip or add Windows extended-length prefixes and check that a
 * path stays under a root; CappedSharedLogSink uses NormalizeLongPath on its file path.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Foundation.Core
{
    public sealed class AppEnvironment
    {
        public string AppId { get; }
        public string BaseDirectory { get; }
        public string DataDirectory { get; }
        public string ConfigFilePath { get; }
        public string LogDirectory { get; }
        public int? PortOverride { get; }
        public bool DryRun { get; }
        public bool TrayOnly { get; }
        public bool ManagedByMother { get; }
        public bool SuiteTab { get; }
        public UiPresentationMode PresentationMode { get; }
        public SandboxResolution Sandbox { get; }

        public AppEnvironment(string appId, IReadOnlyList<string>? args = null, string? baseDirectoryOverride = null, string? defaultConfigFileName = "settings.json")
            : this(appId, args, baseDirectoryOverride, defaultConfigFileName, null)
        {
        }

        /// <summary>
        /// Argument flags always win over environment variables, which win over defaults; flag
        /// names are matched case-insensitively.
        /// </summary>
        public AppEnvironment(string appId, IReadOnlyList<string>? args, string? baseDirectoryOverride, string? defaultConfigFileName, SandboxResolution? sandboxOverride)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(appId);
            // For example, an id of " My-App " gives AppId "my-app" and the prefix "MY_APP", so
            // the variables read are MY_APP_DATA_DIR, MY_APP_CONFIG, MY_APP_LOG_DIR, MY_APP_PORT
            // and MY_APP_DRY_RUN.
            AppId = appId.Trim().ToLowerInvariant();
            string envPrefix = AppId.ToUpperInvariant().Replace('-', '_');
            Sandbox = sandboxOverride ?? SandboxEnvironmentSeam.ResolveCurrent();

            var parsedArgs = args ?? Array.Empty<string>();
            // A null or blank override falls back to the process's base directory; either way the
            // result is made absolute.
            BaseDirectory = Path.GetFullPath(!string.IsNullOrWhiteSpace(baseDirectoryOverride) ? baseDirectoryOverride! : AppContext.BaseDirectory);

            // Each value flag may be written as "--flag=value" or as "--flag value".
            string? dataDirArg = ReadFlagValue(parsedArgs, "--data-dir");
            string? configArg = ReadFlagValue(parsedArgs, "--config");
            string? logDirArg = ReadFlagValue(parsedArgs, "--log-dir");
            string? portArg = ReadFlagValue(parsedArgs, "--port");
            string? uiArg = ReadFlagValue(parsedArgs, "--ui");

            // DryRun and ManagedByMother can also be turned on by the environment; TrayOnly and
            // SuiteTab come only from arguments.
            DryRun = HasFlag(parsedArgs, "--dry-run") || IsTruthyEnv($"{envPrefix}_DRY_RUN");
            TrayOnly = HasFlag(parsedArgs, "--tray-only");
            ManagedByMother = HasFlag(parsedArgs, "--managed-by-mother") || IsTruthyEnv("MANAGED_BY_MOTHER");
            SuiteTab = HasFlag(parsedArgs, "--suite-tab");

            bool wantsBrowser = HasFlag(parsedArgs, "--browser") || string.Equals(uiArg, "browser", StringComparison.OrdinalIgnoreCase);
            bool wantsWindow = HasFlag(parsedArgs, "--window") || string.Equals(uiArg, "desktop", StringComparison.OrdinalIgnoreCase);

            // The branches are checked in this order, so SuiteTab beats tray or background mode,
            // which beats --browser, which beats --window. For example, "--tray-only --browser"
            // gives TrayOrBackground.
            if (SuiteTab)
            {
                PresentationMode = UiPresentationMode.SuiteTab;
            }
            else if (TrayOnly || ManagedByMother)
            {
                PresentationMode = UiPresentationMode.TrayOrBackground;
            }
            else if (wantsBrowser)
            {
                PresentationMode = UiPresentationMode.LocalBrowser;
            }
            else if (wantsWindow)
            {
                PresentationMode = UiPresentationMode.DesktopWindow;
            }
            else
            {
                PresentationMode = UiPresentationMode.DesktopWindow; // Default
            }

            // dataDirSource stays null when nothing is supplied. The code below uses that to tell
            // an explicit data directory from the default BaseDirectory/data.
            string? dataDirSource = FirstNonEmpty(dataDirArg, Environment.GetEnvironmentVariable($"{envPrefix}_DATA_DIR"), Environment.GetEnvironmentVariable("DATA_DIR"), Environment.GetEnvironmentVariable("APP_HOME"));
            DataDirectory = Path.GetFullPath(!string.IsNullOrWhiteSpace(dataDirSource) ? dataDirSource! : Path.Combine(BaseDirectory, "data"));
            string? configSource = FirstNonEmpty(configArg, Environment.GetEnvironmentVariable($"{envPrefix}_CONFIG"), Environment.GetEnvironmentVariable("CONFIG_PATH"));
            // A null defaultConfigFileName falls back to settings.json inside the resolved data
            // directory.
            ConfigFilePath = Path.GetFullPath(!string.IsNullOrWhiteSpace(configSource) ? configSource! : Path.Combine(DataDirectory, defaultConfigFileName ?? "settings.json"));
            string? logDirSource = FirstNonEmpty(logDirArg, Environment.GetEnvironmentVariable($"{envPrefix}_LOG_DIR"), Environment.GetEnvironmentVariable("LOG_DIR"));
            // When no log source is given, logs go under the data directory only if that directory
            // came from an explicit source. Otherwise they go to BaseDirectory/logs, not next to
            // the default data folder.
            LogDirectory = Path.GetFullPath(!string.IsNullOrWhiteSpace(logDirSource) ? logDirSource! : (!string.IsNullOrWhiteSpace(dataDirSource) ? Path.Combine(DataDirectory, "logs") : Path.Combine(BaseDirectory, "logs")));

            // Only the first non-blank source is parsed, and later sources are not tried. For
            // example, "--port=abc" with PORT=8080 leaves PortOverride null, as does a value of 0
            // or 70000.
            if (int.TryParse(FirstNonEmpty(portArg, Environment.GetEnvironmentVariable($"{envPrefix}_PORT"), Environment.GetEnvironmentVariable("PORT")), out int parsedPort) && parsedPort > 0 && parsedPort <= 65535)
            {
                PortOverride = parsedPort;
            }

            // Only paths that came from an argument or a variable are passed to the sandbox check;
            // default paths under BaseDirectory are not.
            if (Sandbox.IsSandboxActive)
            {
                if (!string.IsNullOrWhiteSpace(dataDirSource)) SandboxEnvironmentSeam.AssertSandboxPathIfActive(DataDirectory, Sandbox);
                if (!string.IsNullOrWhiteSpace(configSource)) SandboxEnvironmentSeam.AssertSandboxPathIfActive(ConfigFilePath, Sandbox);
                if (!string.IsNullOrWhiteSpace(logDirSource)) SandboxEnvironmentSeam.AssertSandboxPathIfActive(LogDirectory, Sandbox);
            }
        }

        /// <summary>
        /// Both paths are freed of extended prefixes, made absolute and stripped of trailing
        /// separators, then compared case-insensitively. The root itself is accepted, and anything
        /// else must lie inside it, or an InvalidOperationException is thrown. On success the
        /// normalized candidate is returned.
        /// </summary>
        public static string AssertPathContained(string candidatePath, string allowedRoot)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(candidatePath);
            ArgumentException.ThrowIfNullOrWhiteSpace(allowedRoot);
            string normalizedCandidate = Path.GetFullPath(StripExtendedPrefix(candidatePath)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string normalizedRoot = Path.GetFullPath(StripExtendedPrefix(allowedRoot)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            if (string.Equals(normalizedCandidate, normalizedRoot, StringComparison.OrdinalIgnoreCase))
            {
                return normalizedCandidate;
            }

            // The separator is appended before the prefix test, so a root of C:\data does not
            // accept the sibling C:\data2.
            char separator = Path.DirectorySeparatorChar;
            string rootWithSeparator = normalizedRoot + separator;
            if (!normalizedCandidate.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Fail-Closed Path Containment Violation: Path '{normalizedCandidate}' escapes allowed root '{normalizedRoot}'.");
            }

            return normalizedCandidate;
        }

        /// <summary>
        /// On Windows, an absolute path of at least 248 characters gets the extended-length prefix;
        /// shorter paths and paths on other systems are returned just made absolute.
        /// </summary>
        public static string NormalizeLongPath(string path)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(path);
            string p = Path.GetFullPath(StripExtendedPrefix(path));
            if (OperatingSystem.IsWindows() && p.Length >= 248 && !p.StartsWith(@"\\?\", StringComparison.Ordinal))
            {
                if (!p.StartsWith(@"\\", StringComparison.Ordinal))
                {
                    return @"\\?\" + p;
                }

                // A UNC path keeps its server part after the UNC marker: \\server\share\x becomes
                // \\?\UNC\server\share\x.
                return @"\\?\UNC\" + p[2..];
            }

            return p;
        }

        /// <summary>
        /// Turns extended-length forms back into plain paths so Path.GetFullPath and the prefix
        /// comparisons work on ordinary text. The UNC form is tested first because it also starts
        /// with the plain prefix.
        /// </summary>
        private static string StripExtendedPrefix(string path)
        {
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

        private static bool HasFlag(IReadOnlyList<string> args, string flag)
        {
            for (int i = 0; i < args.Count; i++)
            {
                if (string.Equals(args[i], flag, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// The first matching argument wins. Its value is trimmed of whitespace and then of
        /// surrounding double quotes. For the spaced form, the next argument is taken whatever it
        /// is, even another flag. A bare flag in last position is skipped and the search goes on.
        /// </summary>
        private static string? ReadFlagValue(IReadOnlyList<string> args, string flag)
        {
            string equalsPrefix = flag + "=";
            for (int i = 0; i < args.Count; i++)
            {
                string arg = args[i ];
                if (arg.StartsWith(equalsPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    return arg[equalsPrefix.Length..].Trim().Trim('"');
                }
                if (string.Equals(arg, flag, StringComparison.OrdinalIgnoreCase))
                {
                    if (i + 1 < args.Count) return args[i + 1].Trim().Trim('"');
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first candidate that is not null or blank, trimmed, or null if every
        /// candidate is empty.
        /// </summary>
        private static string? FirstNonEmpty(params string?[] candidates)
        {
            foreach (var entry in candidates)
            {
                if (!string.IsNullOrWhiteSpace(entry)) return entry.Trim();
            }
            return null;
        }

        /// <summary>
        /// Only "1", "true" and "yes", in any case and with surrounding whitespace ignored, count
        /// as on; a missing variable is off.
        /// </summary>
        private static bool IsTruthyEnv(string name)
        {
            string? raw = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrWhiteSpace(raw)) return false;
            string normalized = raw.Trim();
            return normalized.Equals("1", StringComparison.OrdinalIgnoreCase)
                || normalized.Equals("true", StringComparison.OrdinalIgnoreCase)
                || normalized.Equals("yes", StringComparison.OrdinalIgnoreCase);
        }
    }
}
