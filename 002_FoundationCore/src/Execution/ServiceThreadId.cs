/*
 * Service thread ids numbered 0 to 4, from None through Database at 1 to PostFitBitData at 4.
 */
namespace Foundation.Core.BusinessLayer.Execution
{
    public enum ServiceThreadId
    {
        None, // Must be 0
        Database,
        AccusticCommand,
        PostActiveProgramInfo,
        PostFitBitData
    }
}
