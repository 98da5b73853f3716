/*
 * Implements IOutput with a Write that ignores every log message it receives.
 */
namespace Foundation.Core.BusinessLayer.Logger
{
    public class Output:IOutput
    {
        public void Write(LogMessage message)
        {
        }
    }

}
