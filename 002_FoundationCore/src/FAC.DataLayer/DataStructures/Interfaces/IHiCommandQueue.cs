/*
 * Accepts commands into a queue as HiCommandArgs<object>.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    public interface IHiCommandQueue
    {
        void EnqueueHiCommand(HiCommandArgs<object> hiCommandArgs);
    }
}
