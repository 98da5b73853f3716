/*
 * Named values equal their HTTP status codes, so 401 is Unauthorized; None is 0 and NotMapped is
 * int.MaxValue, outside any status code range.
 */
namespace Foundation.Core.BusinessLayer.Http
{
    public enum HttpOperationResultState
    {
        None = 0,
        Success = 200,
        Created = 201,
        NoContent = 204,
        SeeOther = 303,
        BadRequest = 400,
        Unauthorized = 401,
        RequestTimeout = 408,
        PreconditionFailed = 412,
        InternalServerError = 500,
        ServiceUnavailable = 503,
        NotMapped = int.MaxValue
    }
}
