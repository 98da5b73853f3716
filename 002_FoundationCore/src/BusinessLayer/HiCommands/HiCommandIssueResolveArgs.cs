/*
 * The answer returned from an issue callback; both flags default to false.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandIssueResolveArgs
    {
        public bool RetryExecution { get; set; }
        public bool DiscardCommand { get; set; }
    }
}
