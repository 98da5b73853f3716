/*
 * Queues actions for execution: one method returns nothing, and the other returns a Task that
 * yields a TReturned.
 */
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Execution
{
    public interface IActionExecutionManager
    {
        void EnqueueAsync(IEnqueableAction enqueableAction);

        Task<TReturned> EnqueueWithResultAsync<TReturned>(IEnqueableActionWithResult<TReturned> enqueableCommandWithResult);
    }
}
