/*
 * Header change outcomes: None is 0 and the default, Success is 1 and Failed is 2.
 */
namespace Foundation.Core.BusinessLayer.Http
{
    public enum ChangeHeaderResult
    {
        None = 0, Success, Failed
    }
}
