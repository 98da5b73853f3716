/*
 * Thread lifetimes: None is 0 and the default, and Infinite is 1.
 */
namespace Foundation.Core.BusinessLayer.Execution
{
    public enum ServiceThreadType
    {
        None,
        Infinite
    }
}
