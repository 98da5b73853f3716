namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// A container class for an Http Put operation results
    /// </summary>
    public class PutModelResult
    {
        /// <summary>
        /// This attribute represents the status of the put operation.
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
        /// Message defaults to an empty string. ModelAsJson stays null unless a response body was
        /// read.
        /// </summary>
        public PutModelResult(HttpOperationResultState resultState, string message = "")
        {
            ResultState = resultState;
            Message = message;
        }
    }
}
