using System.Net.Http.Headers;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    ///     A structure indicating the results of making an HTTP Get request.
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public class GetModelResult<TModel>
    {
        /// <summary>
        ///     The state of the result from the HTTP Get request
        /// </summary>
        public HttpOperationResultState ResultState { get; set; }

        /// <summary>
        ///     Message as a string from the HTTP Get request
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        ///     Model as a class from the HTTP Get request
        /// </summary>
        public TModel Model { get; set; }

        /// <summary>
        ///  Gets or sets the HTTP headers.
        /// </summary>
        public HttpResponseHeaders Headers { get; set; }

        /// <summary>
        /// Model and Headers keep their defaults here; only a read response fills them. Message
        /// defaults to an empty string unless one is passed.
        /// </summary>
        public GetModelResult(HttpOperationResultState resultState, string message = "")
        {
            ResultState = resultState;
            Message = message;
        }
    }
}
