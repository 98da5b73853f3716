using System.Net.Http.Headers;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    /// Response class indicating the results of making a Patch request.
    /// </summary>
    public struct PatchModelResult
    {
        /// <summary>
        /// The <see cref="HttpOperationResultState"/> from the patch request.
        /// </summary>
        public HttpOperationResultState ResultState { get; private set; }

        /// <summary>
        ///  Message as a string from the patch request
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        ///  Gets or sets the HTTP headers.
        /// </summary>
        public HttpResponseHeaders Headers { get; set; }

        /// <summary>
        /// this() zeroes the struct before the auto-properties are assigned. Headers starts null
        /// and is filled in by the caller afterwards. A default PatchModelResult has state 0 and a
        /// null Message.
        /// </summary>
        public PatchModelResult(HttpOperationResultState result, string message)
            : this()
        {
            ResultState = result;
            Message = message;
            Headers = null;
        }
    }
}
