namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    /// <summary>
    /// Registered by the foundation for the clients' log views; it offers no operation of its own yet.
    /// </summary>
    public interface ILogHelper
    {
    }
}
