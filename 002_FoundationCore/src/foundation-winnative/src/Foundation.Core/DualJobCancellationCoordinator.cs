namespace Foundation.Core;

/// <summary>
/// Independent current-job and kill-all cancellation tokens.
/// Cooperative stop uses <see cref="CancellationTokenSource.Cancel()"/> — never <c>Thread.Abort()</c>.
/// </summary>
public sealed class DualJobCancellationCoordinator : IDisposable
{
    private readonly object _sync = new();
    private CancellationTokenSource? _currentJobCts;
    private CancellationTokenSource _allJobsCts = new();
    private CancellationTokenSource? _linkedCurrentCts;
    private bool _disposed;

    public string? ActiveJobId { get; private set; }

    public bool IsAllJobsStopRequested { get; private set; }

    /// <summary>
    /// Starts a scoped current-job cancellation token linked with the all-jobs token
    /// and optional host shutdown.
    /// </summary>
    /// <returns>Token that cancels when either current-job or all-jobs stop is requested, or host shuts down.</returns>
    public CancellationToken BeginJobScope(string jobId, CancellationToken hostShutdownToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(jobId);

        lock (_sync)
        {
            // A scope started while an earlier one was never ended has its tokens released here,
            // so only one current-job pair exists at a time.
            DisposeCurrentJobTokensUnsynchronized();
            // A stop-all from an earlier job would otherwise cancel every new scope immediately. A
            // cancelled source cannot be reset, so it is replaced.
            if (_allJobsCts.IsCancellationRequested)
            {
                _allJobsCts.Dispose();
                _allJobsCts = new CancellationTokenSource();
            }

            // Starting a new scope clears the stop-all flag that the replaced source belonged to.
            IsAllJobsStopRequested = false;
            ActiveJobId = jobId;
            _currentJobCts = new CancellationTokenSource();
            // The default host token can never cancel, so linking it would add nothing.
            _linkedCurrentCts = hostShutdownToken.CanBeCanceled
                ? CancellationTokenSource.CreateLinkedTokenSource(_currentJobCts.Token, _allJobsCts.Token, hostShutdownToken)
                : CancellationTokenSource.CreateLinkedTokenSource(_currentJobCts.Token, _allJobsCts.Token);

            return _linkedCurrentCts.Token;
        }
    }

    /// <summary>Stops only the currently running job without cancelling other tracked jobs.</summary>
    public bool StopCurrentJob()
    {
        lock (_sync)
        {
            // Returns false when there is no scope or it is already stopped, so only the first
            // call reports a stop.
            if (_currentJobCts is null || _currentJobCts.IsCancellationRequested)
            {
                return false;
            }

            _currentJobCts.Cancel();
            return true;
        }
    }

    /// <summary>Stops every tracked job, including the current job token.</summary>
    public void StopAllJobs()
    {
        lock (_sync)
        {
            IsAllJobsStopRequested = true;
            _currentJobCts?.Cancel();
            _allJobsCts.Cancel();
        }
    }

    /// <summary>Marks the job scope complete and releases current-job tokens.</summary>
    public void EndJobScope(string jobId)
    {
        lock (_sync)
        {
            // The ordinal match stops a late EndJobScope from an older job releasing the tokens of
            // the job that replaced it.
            if (!string.Equals(ActiveJobId, jobId, StringComparison.Ordinal))
            {
                return;
            }

            ActiveJobId = null;
            DisposeCurrentJobTokensUnsynchronized();
        }
    }

    private void DisposeCurrentJobTokensUnsynchronized()
    {
        try
        {
            _linkedCurrentCts?.Dispose();
        }
        catch
        {
        }

        try
        {
            _currentJobCts?.Dispose();
        }
        catch
        {
        }

        _linkedCurrentCts = null;
        _currentJobCts = null;
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        lock (_sync)
        {
            DisposeCurrentJobTokensUnsynchronized();
            try
            {
                _allJobsCts.Dispose();
            }
            catch
            {
            }
        }
    }
}
