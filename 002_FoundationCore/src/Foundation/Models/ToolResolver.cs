/*
 * Finds an external executable by checking, in a fixed order, an explicit path, three directories
 * under the application base, the PATH entries followed by any extra directories, and finally
 * reporting it missing. The single static method returns at the first hit with the full path, the
 * stage that matched and a diagnostic message. An earlier stage therefore always wins, even when a
 * later stage holds a name listed earlier in the candidates. Nothing is cached, so every call
 * probes the file system again.
 */
using System.Collections.Generic;

namespace Foundation.Core;

/// <summary>How a tool path was chosen (deterministic ordering).</summary>
public enum ToolResolutionSource
{
    /// <summary>
    /// Declared in the order ResolveTool tries the stages; MissingFallback is the only value it
    /// reports together with a null path.
    /// </summary>
    ExplicitOverride,
    BundledAppTools,
    SystemPath,
    MissingFallback
}

/// <summary>
/// Resolves external tools in a deterministic priority:
/// explicit override → bundled tools directories → system PATH → missing.
/// </summary>
public static class ToolResolver
{
    /// <summary>
    /// Resolves the first existing file among <paramref name="candidateExecutableNames"/>.
    /// </summary>
    /// <param name="toolId">Logical name for diagnostics (e.g. "ffmpeg").</param>
    /// <param name="candidateExecutableNames">Executable file names next to tools or on PATH.</param>
    /// <param name="explicitOverridePath">Optional full path to the tool.</param>
    /// <param name="baseDirectory">Application base; defaults to <see cref="System.AppContext.BaseDirectory"/>.</param>
    /// <param name="extraSearchDirectories">Additional PATH-style directories (e.g. unit tests).</param>
    public static ToolResolutionResult ResolveTool(
        string toolId,
        IEnumerable<string> candidateExecutableNames,
        string? explicitOverridePath = null,
        string? baseDirectory = null,
        IEnumerable<string>? extraSearchDirectories = null)
    {
        System.ArgumentException.ThrowIfNullOrWhiteSpace(toolId);
        System.ArgumentNullException.ThrowIfNull(candidateExecutableNames);

        // A blank override, or one that names no existing file, is ignored without error and the
        // search continues with the bundled directories. Whitespace is trimmed before quotes, so a
        // quoted path with spaces outside the quotes still matches, but spaces inside the quotes
        // are kept.
        if (!string.IsNullOrWhiteSpace(explicitOverridePath))
        {
            var trimmed = explicitOverridePath.Trim().Trim('"');
            if (System.IO.File.Exists(trimmed))
            {
                var full = System.IO.Path.GetFullPath(trimmed);
                return new ToolResolutionResult(
                    toolId,
                    true,
                    full,
                    ToolResolutionSource.ExplicitOverride,
                    $"Resolved '{toolId}' via explicit override: {full}");
            }
        }

        // A relative baseDirectory is resolved against the current working directory by
        // GetFullPath.
        var root = string.IsNullOrWhiteSpace(baseDirectory)
            ? System.AppContext.BaseDirectory
            : System.IO.Path.GetFullPath(baseDirectory);

        // Probed in this order: root\tools, then root\app\tools, then the application root itself.
        var bundled = new[]
        {
            System.IO.Path.Combine(root, "tools"),
            System.IO.Path.Combine(root, "app", "tools"),
            root
        };

        // Directories form the outer loop and names the inner loop, so directory order beats name
        // order. With names ["a.exe", "a"], a file "a" in root\tools is chosen over "a.exe" in
        // root\app\tools. The candidate sequence is enumerated again for each existing directory,
        // so it must be re-enumerable.
        foreach (var dir in bundled)
        {
            if (!System.IO.Directory.Exists(dir))
            {
                continue;
            }

            foreach (var name in candidateExecutableNames)
            {
                var candidate = System.IO.Path.Combine(dir, name);
                if (System.IO.File.Exists(candidate))
                {
                    var full = System.IO.Path.GetFullPath(candidate);
                    return new ToolResolutionResult(
                        toolId,
                        true,
                        full,
                        ToolResolutionSource.BundledAppTools,
                        $"Resolved '{toolId}' from bundled tools directory: {full}");
                }
            }
        }

        var pathDirs = new List<string>();
        var envPath = System.Environment.GetEnvironmentVariable("PATH");
        if (!string.IsNullOrWhiteSpace(envPath))
        {
            // PATH is split on the platform separator (';' on Windows, ':' elsewhere). Empty
            // segments are dropped, and each entry is trimmed and stripped of surrounding quotes,
            // so a quoted entry still resolves.
            foreach (var segment in envPath.Split(System.IO.Path.PathSeparator, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var clean = segment.Trim().Trim('"');
                if (!string.IsNullOrEmpty(clean))
                {
                    pathDirs.Add(clean);
                }
            }
        }

        // Extra directories are appended after the PATH entries, so a match on PATH takes priority
        // over them.
        if (extraSearchDirectories is not null)
        {
            foreach (var extra in extraSearchDirectories)
            {
                if (!string.IsNullOrWhiteSpace(extra))
                {
                    pathDirs.Add(extra.Trim());
                }
            }
        }

        foreach (var dir in pathDirs)
        {
            // Unlike the bundled loop, this one swallows any exception raised while probing a PATH
            // or extra directory and moves on to the next directory.
            try
            {
                if (!System.IO.Directory.Exists(dir))
                {
                    continue;
                }

                foreach (var name in candidateExecutableNames)
                {
                    var candidate = System.IO.Path.Combine(dir, name);
                    if (System.IO.File.Exists(candidate))
                    {
                        var full = System.IO.Path.GetFullPath(candidate);
                        return new ToolResolutionResult(
                            toolId,
                            true,
                            full,
                            ToolResolutionSource.SystemPath,
                            $"Resolved '{toolId}' from system PATH: {full}");
                    }
                }
            }
            catch
            {
                // Ignore invalid PATH entries.
            }
        }

        // Reached only when every stage has failed: the result carries false and a null path, so
        // callers must check it before using the path.
        return new ToolResolutionResult(
            toolId,
            false,
            null,
            ToolResolutionSource.MissingFallback,
            $"Optional tool '{toolId}' was not found in override, app\\tools\\, or PATH; dependent features will degrade gracefully.");
    }
}
