/*
 * Shell kinds with explicit values from 0 to 4; BTE is 0.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum ShellType
    {
        BTE = 0,
        RIC = 1,
        ITE = 2,
        InstantFit = 3,
        NonExchangeableRIC = 4
    }
}
