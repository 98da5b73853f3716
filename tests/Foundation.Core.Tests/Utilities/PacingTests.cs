/*
 * Exercises three timing and progress helpers. The frame pacer waits on a fixed grid derived from
 * the target rate, records frame-time statistics and late-latch waits, and honours cancellation
 * and disposal. The heartbeat logger rewrites one terminal line in place while throttling log
 * output to its interval. The cancellation coordinator scopes one job at a time and cancels the
 * current job, all jobs, or follows a host token.
 */
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class PacingTests
    {
        [Fact]
        public void FramePacerWaitsOnItsDeadlineGridAndKeepsTelemetry()
        {
            // 500 fps gives a 2 ms frame period.
            var pacer = new HighResFramePacer(targetFps: 500);
            var frames = Enumerable.Range(0, 5).Select(_ => pacer.WaitForNextFrame()).ToList();

            Assert.Equal(5, pacer.TotalFrames);
            Assert.All(frames, ms => Assert.True(ms >= 0));
            // Five 2 ms frames must take at least 10 ms, less a 1% allowance for timer rounding:
            // 9.9 ms.
            Assert.True(frames.Sum() >= 5 * 2.0 * 0.99);
            Assert.True(pacer.P99FrameMs >= pacer.AverageFrameMs);
            Assert.True(pacer.CurrentFps > 0);

            pacer.BeginLateLatchFrame();
            var waited = pacer.WaitBeforePresent(lateLatchMarginMs: 0);
            // The wait returned is also kept as the last late-latch wait.
            Assert.Equal(waited, pacer.LastLateLatchWaitMs);

            // NaN is coerced to 0, which turns pacing off: the present wait returns 0 at once, yet
            // the frame is still counted.
            pacer.TargetFps = double.NaN;
            Assert.Equal(0, pacer.TargetFps);
            pacer.WaitForNextFrame();
            Assert.Equal(0, pacer.WaitBeforePresent());
            Assert.Equal(6, pacer.TotalFrames);

            pacer.Dispose();
            // Disposal drops the high-resolution timer and makes further waits throw.
            Assert.False(pacer.IsHighResolutionTimerActive);
            Assert.Throws<ObjectDisposedException>(() => pacer.WaitForNextFrame());
        }

        [Fact]
        public async Task LateLatchWaitHonoursCancellation()
        {
            // 0.05 fps is a 20-second frame, so the 20 ms cancellation fires long before the wait
            // would end.
            using var pacer = new HighResFramePacer(targetFps: 0.05);
            pacer.BeginLateLatchFrame();
            using var cts = new CancellationTokenSource(20);

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => pacer.WaitBeforePresentAsync(0, cts.Token));
        }

        [Fact]
        public void HeartbeatRewritesOneLineAndThrottlesTheLog()
        {
            var log = new List<string>();
            var terminal = new StringWriter();
            // With a five-minute interval only the first report reaches the log; later ones only
            // redraw the terminal line.
            var heartbeat = new HeartbeatLogger("Import", log.Add, terminal, enableInPlaceAnsi: true, heartbeatInterval: TimeSpan.FromMinutes(5));

            heartbeat.ReportProgress(1, 4, "a.txt");
            heartbeat.ReportProgress(2, 4, "b.txt");
            Assert.Single(log);
            // Each report begins with a carriage return and an ANSI erase-line sequence and writes
            // no newline, so the same line is overwritten.
            Assert.Equal(2, terminal.ToString().Split("\r\u001B[K").Length - 1);
            Assert.DoesNotContain("\n", terminal.ToString());

            // Completion forces a log entry and ends the terminal line with a newline.
            heartbeat.Complete(4);
            Assert.Equal(2, heartbeat.HeartbeatEmitCount);
            Assert.StartsWith("[HEARTBEAT] Import: 4/4 (100.0%)", log[1]);
            Assert.EndsWith("| Completed", log[1]);
            Assert.EndsWith("Completed" + Environment.NewLine, terminal.ToString());
            Assert.Equal(100, heartbeat.LastSnapshot.PercentComplete);
        }

        [Fact]
        public void HeartbeatWithoutAnsiWritesOnlyForcedLines()
        {
            var terminal = new StringWriter();
            var heartbeat = new HeartbeatLogger("Sync", terminalWriter: terminal, enableInPlaceAnsi: false);

            // A total of 0 gives 0% instead of dividing by zero, and without ANSI an unforced
            // report writes nothing.
            heartbeat.ReportProgress(1, 0);
            Assert.Equal(string.Empty, terminal.ToString());
            Assert.Equal(0, heartbeat.LastSnapshot.PercentComplete);
            heartbeat.ReportProgress(9, 3, forceEmit: true);
            // 9 of 3 is capped at 100%.
            Assert.Equal("[HEARTBEAT] Sync: 9/3 (100.0%)", terminal.ToString().Split(" | ")[0]);
        }

        [Fact]
        public void CoordinatorCancelsTheCurrentJobOrAllJobs()
        {
            using var coordinator = new DualJobCancellationCoordinator();

            var first = coordinator.BeginJobScope("job-1");
            Assert.True(coordinator.StopCurrentJob());
            Assert.True(first.IsCancellationRequested);
            // The current job is already stopped, so a second request has nothing left to cancel.
            Assert.False(coordinator.StopCurrentJob());
            Assert.False(coordinator.IsAllJobsStopRequested);
            // Ending a scope with a different id leaves the active job unchanged.
            coordinator.EndJobScope("other");
            Assert.Equal("job-1", coordinator.ActiveJobId);
            coordinator.EndJobScope("job-1");
            Assert.Null(coordinator.ActiveJobId);

            var second = coordinator.BeginJobScope("job-2");
            Assert.False(second.IsCancellationRequested);
            // Stopping all jobs cancels the current scope and sets the all-jobs flag.
            coordinator.StopAllJobs();
            Assert.True(second.IsCancellationRequested);
            Assert.True(coordinator.IsAllJobsStopRequested);

            using var host = new CancellationTokenSource();
            var third = coordinator.BeginJobScope("job-3", host.Token);
            Assert.False(third.IsCancellationRequested);
            // Starting a new scope clears the all-jobs flag, and the scope is linked to the host
            // token.
            Assert.False(coordinator.IsAllJobsStopRequested);
            host.Cancel();
            Assert.True(third.IsCancellationRequested);
        }
    }
}
