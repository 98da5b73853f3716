using System.Net.Http.Headers;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// The container class for a HTTP Post operation response.
    /// </summary>
    public class PostModelResult
    {
        /// <summary>
        /// This <see cref="HttpOperationResultState"/> attribute provides the status code for the http operation.
        /// </summary>
        public HttpOperationResultState ResultState { get; set; }

        /// <summary>
        /// This attributes provides a message as part of the http response
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// This attribute provides the serialized response.
        /// </summary>
        public string ModelAsJson { get; set; }

        /// <summary>
        /// This attribute provides the serialized response header.
        /// </summary>
        public HttpResponseHeaders Headers { get; set; }

        /// <summary>
        /// Message defaults to an empty string, not null. ModelAsJson and Headers stay null for
        /// results built without reading a response, such as PreconditionFailed or RequestTimeout.
        /// </summary>
        public PostModelResult(HttpOperationResultState resultState, string message = "")
        {
            ResultState = resultState;
            Message = message;
        }
    }
}
