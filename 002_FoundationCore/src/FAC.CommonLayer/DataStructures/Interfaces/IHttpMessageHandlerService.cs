namespace Foundation.Core.BusinessLayer.HttpManager
{
    using System.Net.Http;

    /// <summary>
    ///  Methods to return http message handler service (cache strategy /  transport strategy)
    /// </summary>
    public interface IHttpMessageHandlerService
    {
        /// <summary>
        /// Returns a System.Net.Http handler; which strategy it applies depends on the
        /// implementation.
        /// </summary>
        HttpMessageHandler GetHttpMessageHandler();
    }
}
