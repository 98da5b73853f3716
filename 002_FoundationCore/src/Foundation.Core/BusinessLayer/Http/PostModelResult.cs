using System.Net.Http.Headers;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    ///     A structure indicating the results of making an HTTP Post request.
    /// </summary>
    public class PostModelResult
    {
        /// <summary>
        ///     The state of the result from the HTTP Post request
        /// </summary>
        public HttpOperationResultState ResultState { get; set; }

        /// <summary>
        ///     Message as a string from the HTTP Post request
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        ///     Model as a JSON String from the HTTP Post request
        /// </summary>
        public string ModelAsJson { get; set; }

        /// <summary>
        ///  Gets or sets the HTTP headers.
        /// </summary>
        public HttpResponseHeaders Headers { get; set; }

        /// <summary>
        /// ModelAsJson and Headers are filled only when a response is read. When offline, on
        /// timeout or on a send failure they stay null.
        /// </summary>
        public PostModelResult(HttpOperationResultState resultState, string message = "")
        {
            ResultState = resultState;
            Message = message;
        }
    }
}
