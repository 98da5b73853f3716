using System;
using System.Diagnostics;
using System.IO;

namespace Foundation.Core;

/// <summary>
/// <para>
/// In-place terminal heartbeat for long-running operations. A single console
/// row is overwritten on every tick using ANSI <c>CR</c> (carriage return) +
/// <c>EL</c> (erase to end of line) so the terminal shows one live line instead
/// of many scrolling lines.
/// </para>
/// <para>
/// Log-sink heartbeat lines are throttled to at most once per 15 seconds
/// (<see cref="MaxHeartbeatIntervalSeconds"/>). Percent and elapsed time still
/// update on every <see cref="ReportProgress"/> call, but the log line is
/// suppressed until the interval has elapsed unless <c>forceEmit</c> is set.
/// </para>
/// </summary>
public sealed class HeartbeatLogger
{
    private readonly string _operationName;
    private readonly Action<string>? _logSink;
    private readonly TextWriter? _terminalWriter;
    private readonly bool _enableInPlaceAnsi;
    private readonly TimeSpan _heartbeatInterval;
    private readonly Stopwatch _operationClock;
    /// <summary>
    /// Maximum wall-clock interval between emitted heartbeat lines (15 seconds).
    /// </summary>
    public const int MaxHeartbeatIntervalSeconds = 15;

    private long _lastHeartbeatTickMs;

    /// <summary>
    /// Test/diagnostic counter: number of heartbeat lines actually emitted since construction.
    /// </summary>
    public int HeartbeatEmitCount { get; private set; }

    /// <summary>
    /// Latest snapshot rendered (regardless of whether the heartbeat line was emitted).
    /// </summary>
    public HeartbeatSnapshot? LastSnapshot { get; private set; }

    public HeartbeatLogger(
        string operationName,
        Action<string>? logSink = null,
        TextWriter? terminalWriter = null,
        bool? enableInPlaceAnsi = null,
        TimeSpan? heartbeatInterval = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(operationName);
        _operationName = operationName.Trim();
        _logSink = logSink;
        _terminalWriter = terminalWriter;
        // The default is taken from the process console, not from the supplied writer, so
        // redirected stdout disables ANSI even when writing elsewhere.
        _enableInPlaceAnsi = enableInPlaceAnsi ?? !Console.IsOutputRedirected;
        TimeSpan requested = heartbeatInterval ?? TimeSpan.FromSeconds(MaxHeartbeatIntervalSeconds);
        // Requests above 15 s are capped at 15 s and non-positive requests become 1 s. For
        // example, 30 s becomes 15 s, 0 becomes 1 s, and 5 s stays 5 s.
        _heartbeatInterval = requested > TimeSpan.FromSeconds(MaxHeartbeatIntervalSeconds)
            ? TimeSpan.FromSeconds(MaxHeartbeatIntervalSeconds)
            : requested <= TimeSpan.Zero ? TimeSpan.FromSeconds(1) : requested;
        _operationClock = Stopwatch.StartNew();
        // Prime so the very first ReportProgress after construction emits immediately.
        _lastHeartbeatTickMs = -999999L;
    }

    /// <summary>
    /// Reports running progress. When a terminal writer is bound and in-place ANSI
    /// is enabled, the heartbeat row is overwritten in place on every call; otherwise
    /// the terminal only receives a line when <paramref name="forceEmit"/> is set.
    /// The log sink receives at most one line per heartbeat interval unless
    /// <paramref name="forceEmit"/> is set.
    /// </summary>
    public HeartbeatSnapshot ReportProgress(
        long completedUnits,
        long totalUnits,
        string? currentItem = null,
        bool forceEmit = false)
    {
        // _sync has a field initializer, so it exists before any call even though it is declared
        // last.
        lock (_sync)
        {
            // Non-positive totals report 0%. Out-of-range counts clamp: 150/100 gives 100.0 and
            // -5/100 gives 0.0.
            double percent = totalUnits > 0
                ? Math.Clamp((double)completedUnits / totalUnits * 100.0, 0.0, 100.0)
                : 0.0;
            double elapsed = _operationClock.Elapsed.TotalSeconds;
            string currentLabel = string.IsNullOrWhiteSpace(currentItem) ? "working" : currentItem.Trim();
            string line =
                $"[HEARTBEAT] {_operationName}: {completedUnits}/{totalUnits} ({percent:F1}%) | " +
                $"{elapsed:F1}s | {currentLabel}";

            HeartbeatSnapshot snap = new(_operationName, completedUnits, totalUnits, percent, elapsed, currentLabel, line);
            LastSnapshot = snap;

            // Terminal output is not throttled; only the log sink is.
            if (_terminalWriter is not null)
            {
                if (_enableInPlaceAnsi)
                {
                    // \r carriage return + ESC[K (erase to end of line).
                    _terminalWriter.Write("\r\u001B[K" + line);
                }
                else if (forceEmit)
                {
                    _terminalWriter.WriteLine(line);
                }

                _terminalWriter.Flush();
            }

            // Emit to the log sink at most once per heartbeat interval unless forced.
            long nowMs = _operationClock.ElapsedMilliseconds;
            // With a 15 s interval, unforced calls at 0 s, 7 s and 16 s emit at 0 s and 16 s. A
            // forced emit also restarts the window.
            if (forceEmit || nowMs - _lastHeartbeatTickMs >= _heartbeatInterval.TotalMilliseconds)
            {
                _lastHeartbeatTickMs = nowMs;
                HeartbeatEmitCount++;
                _logSink?.Invoke(line);
            }

            return snap;
        }
    }

    /// <summary>
    /// Emits the final 100% heartbeat line and (in-place) terminates the live
    /// row with a newline so the next output does not overwrite it.
    /// </summary>
    public void Complete(long totalUnits, string summaryMessage = "Completed")
    {
        // The lock is reentrant, so the nested ReportProgress call reacquires it. Holding it
        // across both steps keeps another thread's frame from landing between the final line and
        // its newline.
        lock (_sync)
        {
            ReportProgress(totalUnits, totalUnits, summaryMessage, forceEmit: true);
            if (_terminalWriter is not null && _enableInPlaceAnsi)
            {
                _terminalWriter.WriteLine();
                _terminalWriter.Flush();
            }
        }
    }

    private readonly object _sync = new();
}

/// <summary>
/// One heartbeat frame.
/// </summary>
public sealed record HeartbeatSnapshot(
    string OperationName,
    long CompletedUnits,
    long TotalUnits,
    double PercentComplete,
    double ElapsedSeconds,
    string CurrentItem,
    string FormattedLine);
