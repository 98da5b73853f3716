using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Execution
{
    /// <summary>
    /// Marks an action that hands back a result (the execution manager completes its task).
    /// </summary>
    public interface IEnqueableActionWithResult
    {
    }

    /// <summary>
    /// A TaskCompletionSource task completes only once SetResult, SetException or SetCanceled is
    /// called on it.
    /// </summary>
    public interface IEnqueableActionWithResult<TReturned> : IEnqueableActionWithResult, IEnqueableAction
    {
        EnqueableActionBodyWithResult<TReturned> BodydWithResult { get; set; }

        TaskCompletionSource<TReturned> TaskCompletionSource { get; set; }
    }
}
