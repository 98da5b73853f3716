namespace Foundation.Core.BusinessLayer.HttpManager
{
    using System.Threading.Tasks;

    /// <summary>
    /// None = 0 is the default of an unset result and is distinct from both Success and Failed.
    /// </summary>
    public enum ChangeHeaderResult
    {
        None,
        Success,
        Failed
    }

    /// <summary>
    /// None = 0 lets an unset state be told apart from a known Online or Offline.
    /// </summary>
    public enum ConnectivityState
    {
        None = 0,
        Online,
        Offline
    }

    /// <summary>
    /// Response status codes
    /// </summary>
    public enum HttpOperationResultState
    {
        /// <summary>
        /// not supported yet
        /// </summary>
        None = 0,

        /// <summary>
        /// Successful HTTP operation
        /// </summary>
        Success = 200,

        /// <summary>
        /// Successful POST operation
        /// </summary>
        Created = 201,

        /// <summary>
        /// Successful HTTP operation but without a return object
        /// </summary>
        NoContent = 204,

        /// <summary>
        /// Log out has failed
        /// </summary>
        SeeOther = 303,

        #region Errors and Exceptions

        /// <summary>
        /// General error meaning that the request could not be processed because the server received an invalid request message
        /// </summary>
        BadRequest = 400,

        /// <summary>
        /// Invalid user credentials   
        /// </summary>
        Unauthorized = 401,

        /// <summary>
        /// Http client http request message timed out 
        /// </summary>
        RequestTimeout = 408,

        /// <summary>
        /// Signup with an account that already exists ("User exists")
        /// </summary>
        Conflict = 409,

        /// <summary>
        /// Update of a model without having the latest version (lastModifiedTimestamp)
        /// </summary>
        PreconditionFailed = 412,

        /// <summary>
        /// Values equal the HTTP status codes, so a listed code casts straight to its member, e.g.
        /// (HttpOperationResultState)503 is ServiceUnavailable.
        /// </summary>
        InternalServerError = 500,

        /// <summary>
        /// Service is temporarily unavailable, for example because of maintenance 
        /// </summary>
        ServiceUnavailable = 503,

        #endregion

        NotMapped = int.MaxValue // Workaround: Mono still treats UInt as signed integers, but on ANDROID we need unsigned int
    }

    /// <summary>
    /// The model calls are asynchronous and each returns its own result type; the header changes
    /// are synchronous and report a ChangeHeaderResult.
    /// </summary>
    public interface IHttpManager
    {
        Task<GetModelResult<TModel>> GetModelAsync<TModel>(GetModelArgs<TModel> args);

        Task<PostModelResult> PostModelAsync<TModel>(PostModelArgs<TModel> args);

        Task<PutModelResult> PutModelAsync<TModel>(PutModelArgs<TModel> args);

        Task<PatchModelResult> PatchModelAsync<TModel>(PatchModelArgs<TModel> args);

        ChangeHeaderResult AddToHeader(ChangeHeaderArgs args);

        ChangeHeaderResult RemoveFromHeader(ChangeHeaderArgs args);
    }
}
