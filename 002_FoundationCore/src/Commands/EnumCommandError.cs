/*
 * Command error codes; NoError is 0 and so the default value, and Error through
 * ErrorNoResponseFromSr take the values 1 to 12.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumCommandError
    {
        NoError,
        Error,
        ErrorParameter,
        ErrorOverflow,
        ErrorConnectionFail,
        ErrorUnavailable,
        ErrorBusy,
        ErrorLanyardIsOpen,
        ErrorSpi,
        ErrorSpr,
        ErrorTimeOutSpi,
        ErrorBusySpi,
        ErrorNoResponseFromSr
    }
}
