/*
 * An informational message whose title and text must be non-empty, as MessageBase requires.
 */
namespace Foundation.Core
{
    public class InformationMessage : MessageBase
    {
        public InformationMessage(string title, string message) : base(title, message)
        {

        }
    }
}
