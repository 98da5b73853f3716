namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Container class for Patching a model
    /// </summary>
    public struct PatchModelResult
    {
        /// <summary>
        /// Result of the patch
        /// </summary>
        /// <value>The result state.</value>
        public HttpOperationResultState ResultState { get; private set; }

        /// <summary>
        /// Any message that is bubbling back
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Constructor for easy setting of all PatchModelResult information
        /// </summary>
        /// <param name="result">Result.</param>
        /// <param name="message">Message.</param>
        public PatchModelResult(HttpOperationResultState result, string message)
        {
            // As a struct, a default PatchModelResult has a null Message and the zero value of
            // HttpOperationResultState. Private setters mean values come only from this
            // constructor.
            ResultState = result;
            Message = message;
        }
    }
}
