/*
 * Result reported once per hearing aid through the processed callback. Details starts empty, but
 * the builder always overwrites it with its own field, which may be null.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandProcessedArgs<TResult>
    {
        public string Details { get; set; } = string.Empty;
        public IHiCommand ProcessedCommand { get; set; }
        public bool CompletionSuccessful { get; set; }
        public TResult CommandResultValue { get; set; }
        public IBasicHearingAid HeaingAid { get; set; }
        public bool IsCancelled { get; set; }
    }
}
