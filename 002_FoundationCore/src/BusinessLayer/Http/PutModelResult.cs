/*
 * Result of a PUT operation: a state, a message, an optional JSON body and response headers.
 */
using System.Net.Http.Headers;

namespace Foundation.Core.BusinessLayer.Http
{
    public class PutModelResult
    {
        public HttpOperationResultState ResultState { get; set; }

        public string Message { get; set; }

        public string ModelAsJson { get; set; }

        public HttpResponseHeaders Headers { get; set; }

        /// <summary>
        /// Message defaults to an empty string. ModelAsJson and Headers remain null until they are
        /// assigned.
        /// </summary>
        public PutModelResult(HttpOperationResultState resultState, string message = "")
        {
            ResultState = resultState;
            Message = message;
        }
    }
}
