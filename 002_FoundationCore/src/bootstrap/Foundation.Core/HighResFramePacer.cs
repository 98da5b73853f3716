using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core;

/// <summary>
/// High-resolution graphics frame pacer driven by <see cref="Stopwatch"/> deadlines.
/// </summary>
/// <remarks>
/// <para>
/// Each call to <see cref="WaitForNextFrame"/> schedules the next absolute frame boundary
/// (<see cref="_nextDeadlineTicks"/>) and sleeps/spins until that boundary, which avoids
/// cumulative drift.
/// </para>
/// <para>
/// Telemetry reports the moving-average and approximate 99th percentile frame duration.
/// </para>
/// </remarks>
public sealed class HighResFramePacer : IDisposable
{
    /// <summary>
    /// Retained rolling-frame window for average/P99 telemetry.
    /// </summary>
    public const int TelemetryWindowFrames = 120;

    /// <summary>
    /// Ring buffers indexed by wrapping cursors; once full, each new sample overwrites the oldest.
    /// </summary>
    private readonly double[] _frameSamplesMs = new double[TelemetryWindowFrames];
    private readonly double[] _lateLatchWaitSamplesMs = new double[TelemetryWindowFrames];
    private readonly object _sync = new();

    private double _targetFps;
    /// <summary>
    /// This is the same value the property setter falls back to for NaN or infinity.
    /// </summary>
    private double _lateLatchMarginMs = 1.5;
    private double _lastLateLatchWaitMs;
    private long _lastFrameStartTicks;
    private long _nextDeadlineTicks;
    private long _lateLatchPresentDeadlineTicks;
    private long _totalFrames;
    private long _totalLateLatchWaits;
    private int _sampleCursor;
    private int _lateLatchCursor;
    private bool _timerPeriodAcquired;
    private bool _disposed;

    [DllImport("winmm.dll", ExactSpelling = true)]
    private static extern uint timeBeginPeriod(uint uPeriod);

    [DllImport("winmm.dll", ExactSpelling = true)]
    private static extern uint timeEndPeriod(uint uPeriod);

    /// <summary>
    /// Current graphics presentation rate. Values ≤ 0 disable wall-clock throttling.
    /// </summary>
    public double TargetFps
    {
        get => Volatile.Read(ref _targetFps);
        set
        {
            // NaN, infinity and non-positive rates all collapse to 0, the unthrottled mode.
            double sanitized = double.IsNaN(value) || double.IsInfinity(value) || value <= 0
                ? 0
                : value;
            Volatile.Write(ref _targetFps, sanitized);
        }
    }

    /// <summary>
    /// Tail margin (ms) left before the late-latch present deadline in
    /// <see cref="WaitBeforePresent"/>. Clamped 0–10 ms.
    /// </summary>
    public double LateLatchMarginMs
    {
        get => Volatile.Read(ref _lateLatchMarginMs);
        set
        {
            double sanitized = double.IsNaN(value) || double.IsInfinity(value)
                ? 1.5
                : Math.Clamp(value, 0d, 10d);
            Volatile.Write(ref _lateLatchMarginMs, sanitized);
        }
    }

    /// <summary>Last late-latch wait duration in milliseconds (volatile read).</summary>
    public double LastLateLatchWaitMs => Volatile.Read(ref _lastLateLatchWaitMs);

    /// <summary>
    /// Moving average of recorded late-latch waits (ms) over the telemetry window (for tests/diagnostics).
    /// </summary>
    public double AverageLateLatchWaitMs
    {
        get
        {
            lock (_sync)
            {
                // Before the window fills, only the first count slots have been written. Once it
                // is full, all 120 are valid and slot order does not affect the sum.
                int count = (int)Math.Min(_totalLateLatchWaits, TelemetryWindowFrames);
                if (count == 0)
                {
                    return 0d;
                }

                double sum = 0d;
                for (int index = 0; index < count; index++)
                {
                    sum += _lateLatchWaitSamplesMs[index];
                }

                return sum / count;
            }
        }
    }

    /// <summary>
    /// <c>true</c> after a successful <c>timeBeginPeriod(1)</c> until <see cref="Dispose"/>.
    /// </summary>
    public bool IsHighResolutionTimerActive => _timerPeriodAcquired && !_disposed;

    /// <summary>
    /// Total frames processed since construction.
    /// </summary>
    public long TotalFrames => Interlocked.Read(ref _totalFrames);

    /// <summary>
    /// Moving average frame duration in milliseconds over the last
    /// <see cref="TelemetryWindowFrames"/> samples.
    /// </summary>
    public double AverageFrameMs
    {
        get
        {
            lock (_sync)
            {
                int count = (int)Math.Min(_totalFrames, TelemetryWindowFrames);
                if (count == 0)
                {
                    return 0d;
                }

                double sum = 0d;
                for (int index = 0; index < count; index++)
                {
                    sum += _frameSamplesMs[index];
                }

                return sum / count;
            }
        }
    }

    /// <summary>
    /// Achieved presentation throughput in frames per second derived from
    /// <see cref="AverageFrameMs"/>. Zero when no frames have been recorded.
    /// </summary>
    public double CurrentFps
    {
        get
        {
            double averageMs = AverageFrameMs;
            // The floor avoids dividing by a near-zero average.
            return averageMs > 0.0001d ? 1000d / averageMs : 0d;
        }
    }

    /// <summary>
    /// Approximate 99th percentile frame duration in milliseconds within the telemetry window.
    /// </summary>
    public double P99FrameMs
    {
        get
        {
            lock (_sync)
            {
                int count = (int)Math.Min(_totalFrames, TelemetryWindowFrames);
                if (count == 0)
                {
                    return 0d;
                }

                // At most 120 doubles (960 bytes) of stack, so the stackalloc is bounded.
                Span<double> buffer = stackalloc double[count];
                _frameSamplesMs.AsSpan(0, count).CopyTo(buffer);
                buffer.Sort();
                // Ceiling-based rank: 120 samples give index 118 (second largest), 50 samples give
                // index 49 (the maximum), and 1 sample gives index 0.
                int index = Math.Clamp((int)Math.Ceiling(0.99d * count) - 1, 0, count - 1);
                return buffer[index];
            }
        }
    }

    /// <summary>
    /// Creates a pacer using this machine's high-resolution tick counter. When
    /// <paramref name="targetFps"/> is ≤ 0, <see cref="WaitForNextFrame"/> still
    /// records telemetry but does not throttle presentation.
    /// </summary>
    public HighResFramePacer(double targetFps = 60d)
    {
        TargetFps = targetFps;

        // On other platforms the P/Invoke is never attempted and the flag stays false.
        if (OperatingSystem.IsWindows())
        {
            try
            {
                uint result = timeBeginPeriod(1u);
                // timeBeginPeriod returns 0 on success; only then does Dispose issue the matching
                // timeEndPeriod.
                _timerPeriodAcquired = result == 0u;
            }
            catch (DllNotFoundException)
            {
                _timerPeriodAcquired = false;
            }
            catch (EntryPointNotFoundException)
            {
                _timerPeriodAcquired = false;
            }
        }

        // Both anchors start at construction, so the first frame duration is measured from here
        // and the first throttled wait lasts one period.
        long now = Stopwatch.GetTimestamp();
        _lastFrameStartTicks = now;
        _nextDeadlineTicks = now;
    }

    /// <summary>
    /// Resets the frame and late-latch deadline origins. Safe between animation
    /// sessions; does not clear telemetry or release the Windows timer period.
    /// </summary>
    public void Reset()
    {
        long now = Stopwatch.GetTimestamp();
        _lastFrameStartTicks = now;
        _nextDeadlineTicks = now;
        // Set to now rather than 0, so the next BeginLateLatchFrame schedules from the reset time.
        _lateLatchPresentDeadlineTicks = now;
    }

    /// <summary>
    /// Marks the simulation/animation phase start for the late-latch present deadline.
    /// Call at the beginning of the frame's simulation work, then call
    /// <see cref="WaitBeforePresent"/> immediately before present.
    /// </summary>
    /// <returns>Stopwatch ticks at simulation start.</returns>
    public long BeginLateLatchFrame()
    {
        ObjectDisposedException.ThrowIf(_disposed, this);
        long now = Stopwatch.GetTimestamp();
        double target = TargetFps;
        if (target > 0d)
        {
            // For example, a 10 MHz Frequency at 60 fps gives 166,666 ticks (about 16.67 ms). The
            // floor of 1 tick keeps extreme rates from yielding a zero period.
            long periodTicks = (long)Math.Max(1d, Stopwatch.Frequency / target);
            // The constructor leaves this at 0, so the first call schedules one period from now.
            // Later calls advance the previous deadline to stay on a fixed grid.
            _lateLatchPresentDeadlineTicks = _lateLatchPresentDeadlineTicks == 0
                ? now + periodTicks
                : _lateLatchPresentDeadlineTicks + periodTicks;
            // Any deadline already in the past is re-anchored one period from now, so a late frame
            // gets a full budget instead of none.
            if (now - _lateLatchPresentDeadlineTicks > periodTicks * 2L
                || _lateLatchPresentDeadlineTicks < now)
            {
                _lateLatchPresentDeadlineTicks = now + periodTicks;
            }
        }
        else
        {
            _lateLatchPresentDeadlineTicks = now;
        }

        return now;
    }

    /// <summary>
    /// Waits until one margin window before the deadline scheduled by
    /// <see cref="BeginLateLatchFrame"/>, sleeping while more than 2.2 ms remain
    /// and spinning for the tail.
    /// </summary>
    /// <param name="lateLatchMarginMs">
    /// Final safety margin before present. When <c>null</c>,
    /// uses <see cref="LateLatchMarginMs"/> (default 1.5 ms).
    /// </param>
    /// <returns>Duration waited in milliseconds (volatile-readable via <see cref="LastLateLatchWaitMs"/>).</returns>
    public double WaitBeforePresent(double? lateLatchMarginMs = null)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // Unthrottled calls still record a 0 ms sample, which pulls AverageLateLatchWaitMs toward
        // zero.
        if (TargetFps <= 0)
        {
            RecordLateLatchTelemetry(0d);
            return 0d;
        }

        long waitStart = Stopwatch.GetTimestamp();
        // The wait ends one margin before the present deadline, not at it.
        long targetTicks = ComputeLateLatchWaitDeadlineTicks(lateLatchMarginMs);

        while (true)
        {
            long now = Stopwatch.GetTimestamp();
            long remainingTicks = targetTicks - now;
            if (remainingTicks <= 0)
            {
                break;
            }

            // When >2.2 ms remains, sleep 1 ms; otherwise spin to avoid Thread.Sleep(1) jitter.
            if (remainingTicks * 1000d / Stopwatch.Frequency > 2.2d)
            {
                Thread.Sleep(1);
            }
            else
            {
                Thread.SpinWait(16);
            }
        }

        double elapsedMs = Math.Max(
            0d,
            (Stopwatch.GetTimestamp() - waitStart) * 1000d / Stopwatch.Frequency);
        RecordLateLatchTelemetry(elapsedMs);
        return elapsedMs;
    }

    /// <summary>
    /// Async variant of <see cref="WaitBeforePresent"/> that yields with
    /// <see cref="Task.Delay(int, CancellationToken)"/> while more than 2.5 ms remain.
    /// </summary>
    public async Task<double> WaitBeforePresentAsync(double? lateLatchMarginMs = null, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);
        cancellationToken.ThrowIfCancellationRequested();

        if (TargetFps <= 0)
        {
            RecordLateLatchTelemetry(0d);
            return 0d;
        }

        long waitStart = Stopwatch.GetTimestamp();
        long targetTicks = ComputeLateLatchWaitDeadlineTicks(lateLatchMarginMs);

        while (true)
        {
            cancellationToken.ThrowIfCancellationRequested();

            long now = Stopwatch.GetTimestamp();
            long remainingTicks = targetTicks - now;
            if (remainingTicks <= 0)
            {
                break;
            }

            // This path yields above 2.5 ms, a wider threshold than the 2.2 ms used by the
            // synchronous path.
            if (remainingTicks * 1000d / Stopwatch.Frequency > 2.5d)
            {
                // Cancellation surfaces as an exception from here or from the check above, and no
                // telemetry is recorded for that wait.
                await Task.Delay(1, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                Thread.SpinWait(16);
            }
        }

        double elapsedMs = Math.Max(
            0d,
            (Stopwatch.GetTimestamp() - waitStart) * 1000d / Stopwatch.Frequency);
        RecordLateLatchTelemetry(elapsedMs);
        return elapsedMs;
    }

    private long ComputeLateLatchWaitDeadlineTicks(double? lateLatchMarginMs)
    {
        // An explicit argument maps NaN or infinity to 0, not to the 1.5 ms property default, and
        // then clamps to 0–10 ms.
        double margin = lateLatchMarginMs is { } requested
            ? Math.Clamp(double.IsNaN(requested) || double.IsInfinity(requested) ? 0d : requested, 0d, 10d)
            : LateLatchMarginMs;

        // For example, 1.5 ms at a 10 MHz Frequency is 15,000 ticks.
        long marginTicks = (long)(margin * Stopwatch.Frequency / 1000d);
        return _lateLatchPresentDeadlineTicks - marginTicks;
    }

    private void RecordLateLatchTelemetry(double waitedMs)
    {
        Volatile.Write(ref _lastLateLatchWaitMs, waitedMs);
        lock (_sync)
        {
            _lateLatchWaitSamplesMs[_lateLatchCursor] = waitedMs;
            _lateLatchCursor = (_lateLatchCursor + 1) % TelemetryWindowFrames;
            Interlocked.Increment(ref _totalLateLatchWaits);
        }
    }

    /// <summary>
    /// Blocks until the next wall-clock frame boundary (or records telemetry when
    /// unthrottled), then appends the frame's elapsed duration to the rolling window.
    /// </summary>
    /// <returns>Frame duration in milliseconds.</returns>
    public double WaitForNextFrame()
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        double target = TargetFps;
        if (target > 0)
        {
            // Advancing the previous deadline rather than adding to the current time keeps
            // boundaries on a fixed grid, so a one-frame overrun is absorbed by a shorter next
            // wait.
            long periodTicks = (long)Math.Max(1d, Stopwatch.Frequency / target);

            // Advance the absolute deadline grid by one frame period.
            _nextDeadlineTicks += periodTicks;

            // Re-anchor from "now" when the grid falls behind by more than 2 frames
            // to prevent a catch-up burst.
            long now = Stopwatch.GetTimestamp();
            // At 60 fps this triggers when more than about 33.3 ms behind. The deadline becomes
            // now, so this call returns without waiting and later frames pace from here.
            if (now - _nextDeadlineTicks > periodTicks * 2L)
            {
                _nextDeadlineTicks = now;
            }

            // Deadline wait: Thread.Sleep(1) while more than 2.2 ms remain,
            // then Thread.SpinWait(16) until the deadline.
            while (true)
            {
                now = Stopwatch.GetTimestamp();
                long remainingTicks = _nextDeadlineTicks - now;
                if (remainingTicks <= 0)
                {
                    break;
                }

                double remainingMs = remainingTicks * 1000d / Stopwatch.Frequency;
                if (remainingMs > 2.2)
                {
                    Thread.Sleep(1);
                }
                else
                {
                    Thread.SpinWait(16);
                }
            }
        }
        else
        {
            // Keeps the deadline current so that switching back to a positive rate does not start
            // from a stale grid.
            _nextDeadlineTicks = Stopwatch.GetTimestamp();
        }

        long frameEndTicks = Stopwatch.GetTimestamp();
        // Measured between successive returns, so it covers the caller's work plus this wait, not
        // the wait alone.
        double frameMs = Math.Max(
            0d,
            (frameEndTicks - _lastFrameStartTicks) * 1000d / Stopwatch.Frequency);
        _lastFrameStartTicks = frameEndTicks;

        lock (_sync)
        {
            _frameSamplesMs[_sampleCursor] = frameMs;
            _sampleCursor = (_sampleCursor + 1) % TelemetryWindowFrames;
            Interlocked.Increment(ref _totalFrames);
        }

        return frameMs;
    }

    /// <summary>
    /// Releases the process-wide 1 ms timer period (if acquired). Not finalizable;
    /// callers with constrained lifetimes should use <see cref="Dispose"/> explicitly.
    /// </summary>
    public void Dispose()
    {
        // Repeated calls return here, so timeEndPeriod is issued at most once for the single
        // timeBeginPeriod.
        if (_disposed)
        {
            return;
        }

        _disposed = true;

        if (_timerPeriodAcquired && OperatingSystem.IsWindows())
        {
            try
            {
                timeEndPeriod(1u);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }

            _timerPeriodAcquired = false;
        }
    }
}
