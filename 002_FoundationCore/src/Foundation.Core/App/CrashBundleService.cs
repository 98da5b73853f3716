using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Foundation.Core;

public static class CrashBundleService
{
    /// <summary>
    /// WhenWritingNull drops null stackTrace, innerException and activeJobs instead of writing JSON
    /// nulls.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    public static void RegisterGlobalHandlers(
        string logDir,
        string appId,
        string version,
        Func<IEnumerable<string>>? recentLogsProvider = null,
        Func<object?>? activeJobsProvider = null)
    {
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            // Thrown objects that are not Exception instances produce no bundle.
            if (e.ExceptionObject is not Exception ex)
            {
                return;
            }
            // The providers run at crash time, before TryWriteCrashBundle is entered, so that
            // method's catch-all does not cover exceptions they throw.
            _ = TryWriteCrashBundle(logDir, appId, version, ex, recentLogsProvider?.Invoke(), activeJobsProvider?.Invoke());
        };

        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            _ = TryWriteCrashBundle(logDir, appId, version, e.Exception, recentLogsProvider?.Invoke(), activeJobsProvider?.Invoke());
            // Marks the exception observed after the bundle attempt, so the runtime's
            // unobserved-exception escalation policy is not applied to it.
            e.SetObserved();
        };
    }

    /// <summary>
    /// Writes a crash bundle JSON file under <c>{logDir}/crashes/</c>, including at most the last 100 recent log lines
    /// (older lines are omitted).
    /// </summary>
    /// <param name="logDir">Log root directory; the bundle is written to its <c>crashes</c> subfolder.</param>
    /// <param name="appId">Stable application id for filenames and payload.</param>
    /// <param name="version">Assembly version string.</param>
    /// <param name="ex">Failure that terminated the unit of work.</param>
    /// <param name="recentLogs">Trailing window of recent log lines.</param>
    /// <param name="activeJobs">Optional snapshot of active jobs; omitted from the JSON when <c>null</c>.</param>
    /// <returns>Absolute path to the new <c>.json</c> file.</returns>
    public static string WriteCrashBundle(
        string logDir,
        string appId,
        string version,
        Exception ex,
        IEnumerable<string>? recentLogs = null,
        object? activeJobs = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(logDir);
        ArgumentException.ThrowIfNullOrWhiteSpace(appId);
        ArgumentNullException.ThrowIfNull(ex);

        // GetFullPath makes the returned path absolute even when logDir is relative.
        var crashesDir = Path.Combine(Path.GetFullPath(logDir), "crashes");
        Directory.CreateDirectory(crashesDir);

        var utc = DateTime.UtcNow;
        var safeApp = SanitizeFileNameToken(appId);
        // The name resolves to milliseconds. Two bundles for the same app in the same millisecond
        // get the same name, and the later write replaces the earlier file.
        var fileName = $"crash_{safeApp}_{utc:yyyyMMdd_HHmmss_fff}.json";
        var fullPath = Path.Combine(crashesDir, fileName);

        var workingSet = 0L;
        var pid = Environment.ProcessId;
        try
        {
            // Disposes the process handle. If introspection fails, workingSet stays 0.
            using var proc = Process.GetCurrentProcess();
            workingSet = proc.WorkingSet64;
        }
        catch
        {
            // PERMITTED: Exception Handling: WHY: optional diagnostics; WHAT: ignore if process introspection fails; REF: Foundation.Standards.md SEC-401
        }

        IReadOnlyList<string> tailLogs = recentLogs is null
            ? Array.Empty<string>()
            : recentLogs.TakeLast(100).ToList();

        var payload = new CrashBundlePayload
        {
            SchemaVersion = 1,
            AppId = appId,
            Version = string.IsNullOrWhiteSpace(version) ? "0.1.0" : version,
            CrashedAtUtc = utc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture),
            Pid = pid,
            WorkingSetBytes = workingSet,
            ExceptionType = ex.GetType().FullName ?? ex.GetType().Name,
            ExceptionMessage = ex.Message,
            StackTrace = ex.StackTrace,
            InnerException = ex.InnerException?.ToString(),
            RecentLogs = tailLogs,
            ActiveJobs = activeJobs
        };

        var json = JsonSerializer.Serialize(payload, JsonOptions);
        File.WriteAllText(fullPath, json, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
        return fullPath;
    }

    /// <summary>
    /// Same as <see cref="WriteCrashBundle"/>, but swallows every exception it throws, including argument
    /// validation failures, so that crash handlers never fail themselves.
    /// </summary>
    /// <param name="logDir">Same as <see cref="WriteCrashBundle"/>.</param>
    /// <param name="appId">Same as <see cref="WriteCrashBundle"/>.</param>
    /// <param name="version">Same as <see cref="WriteCrashBundle"/>.</param>
    /// <param name="ex">Same as <see cref="WriteCrashBundle"/>.</param>
    /// <param name="recentLogs">Forwarded unchanged to <see cref="WriteCrashBundle"/>.</param>
    /// <param name="activeJobs">Forwarded unchanged to <see cref="WriteCrashBundle"/>.</param>
    /// <returns>Path to the new crash bundle, or <c>null</c> if writing it failed.</returns>
    public static string? TryWriteCrashBundle(
        string logDir,
        string appId,
        string version,
        Exception ex,
        IEnumerable<string>? recentLogs = null,
        object? activeJobs = null)
    {
        try
        {
            return WriteCrashBundle(logDir, appId, version, ex, recentLogs, activeJobs);
        }
        catch
        {
            // PERMITTED: Exception Handling: WHY: forbid cascading failures from logging or JSON assembly; WHAT: null sentinel; REF: Foundation.Standards.md SEC-401
            return null;
        }
    }

    private static string SanitizeFileNameToken(string input)
    {
        var invalidFileNameChars = Path.GetInvalidFileNameChars();
        var builder = new StringBuilder(input.Length);
        foreach (var c in input)
        {
            // Characters invalid in file names become '_' and the rest are lowercased, e.g.
            // "My/App" becomes "my_app". Length always equals the input length.
            builder.Append(Array.IndexOf(invalidFileNameChars, c) >= 0 ? '_' : char.ToLowerInvariant(c));
        }
        // Because the length matches the input, only an empty input reaches this fallback.
        if (builder.Length <= 0)
        {
            return "app";
        }

        return builder.ToString();
    }
}
