using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Execution
{
    public interface IEnqueableActionWithResult<TReturned> : IEnqueableActionWithResult, IEnqueableAction
    {
        EnqueableActionBodyWithResult<TReturned> BodydWithResult { get; set; }

        TaskCompletionSource<TReturned> TaskCompletionSource { get; set; }
    }
}
