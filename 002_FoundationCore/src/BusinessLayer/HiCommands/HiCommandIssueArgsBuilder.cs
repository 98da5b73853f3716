/*
 * Fluent builder for HiCommandIssueArgs. If WithIssueCode is never called, the code is the enum's
 * default value.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandIssueArgsBuilder
    {
        private HiCommandIssueCodes _issueCode;

        /// <summary>
        /// Creates a new args object on every call; the builder keeps its code, so it can be
        /// reused.
        /// </summary>
        public HiCommandIssueArgs Build()
        {
            var args = new HiCommandIssueArgs
            {
                IssueCode = _issueCode
            };
            return args;
        }

        public HiCommandIssueArgsBuilder WithIssueCode(HiCommandIssueCodes issueCode)
        {
            _issueCode = issueCode;
            return this;
        }
    }
}
