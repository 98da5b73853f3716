/*
 * A warning message whose title and text must be non-empty, as MessageBase requires.
 */
namespace Foundation.Core
{
    public class WarningMessage : MessageBase
    {
        public WarningMessage(string title, string message) : base(title, message)
        {

        }
    }
}
