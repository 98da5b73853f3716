/*
 * Carries the issue code handed to a command's issue callback.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandIssueArgs
    {
        public HiCommandIssueCodes IssueCode { get; set; }
    }
}
