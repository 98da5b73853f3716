namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// HI errors
    /// </summary>
    public enum EnumCommandError
    {
        /// <summary>
        /// NoError
        /// </summary>
        NoError,

        /// <summary>
        /// Error
        /// </summary>
        Error,

        /// <summary>
        /// Error parameter
        /// </summary>
        ErrorParameter,

        /// <summary>
        /// Error overflow
        /// </summary>
        ErrorOverflow,

        /// <summary>
        /// Error connection fail
        /// </summary>
        ErrorConnectionFail,

        /// <summary>
        /// Error unavailable
        /// </summary>
        ErrorUnavailable,

        /// <summary>
        /// Error busy
        /// </summary>
        ErrorBusy,

        /// <summary>
        /// Error lanyard is open
        /// </summary>
        ErrorLanyardIsOpen,

        /// <summary>
        /// Error data is send from Sounding-Receiver
        /// </summary>
        ErrorSpi,

        /// <summary>
        /// Error data is send to Sounding-Receiver
        /// </summary>
        ErrorSpr,

        /// <summary>
        /// Error data is not send in the given time
        /// </summary>
        ErrorTimeOutSpi,

        /// <summary>
        /// Error as busy data is processing
        /// </summary>
        ErrorBusySpi,

        /// <summary>
        /// Error no response from Sounding-Receiver
        /// </summary>
        ErrorNoResponseFromSr
    }
}
