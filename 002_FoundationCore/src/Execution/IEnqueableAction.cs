/*
 * Describes an action as a key, a body and a flag that asks for a dedicated thread.
 */
namespace Foundation.Core.BusinessLayer.Execution
{
    public interface IEnqueableAction
    {
        EnqueableActionKey Key { get; set; }

        EnqueableActionBody Body { get; set; }

        bool DedicatedThread { get; set; }
    }
}
