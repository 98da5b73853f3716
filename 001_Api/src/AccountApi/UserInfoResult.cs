using System.Diagnostics.CodeAnalysis;

namespace Foundation.AccountApi
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public enum UserInfoErrorCode
    {
        /// <summary>
        /// Successful case
        /// </summary>
        None = 0,

        /// <summary>
        /// A default or zero-initialized code is None, never Success, so code that tests only for
        /// Success treats unset values as failures.
        /// </summary>
        Success = 1,

        /// <summary>
        /// 	Error case: Request parameters are wrong.
        /// </summary>
        InvalidAccessToken = 0x3E9,

        /// <summary>
        /// 	Error case: Request parameters are wrong.
        /// </summary>
        InvalidSessionId = 0x3EB,

        /// <summary>
        /// 	Error case: Request parameters are wrong.
        /// </summary>
        InvalidUserId = 0x3ED
    }
}
