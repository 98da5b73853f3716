/*
 * Implements ILogHelper with no members of its own.
 */
namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    public class LogHelper : ILogHelper
    {
    }
}
