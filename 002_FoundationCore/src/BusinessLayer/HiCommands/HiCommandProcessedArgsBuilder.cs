/*
 * Collects result values in fields, and Build copies them into a new args object on every call.
 * The fields are not reset, so one builder can produce several results that differ only in what
 * was set between calls; HiCommandProcessor does this to report each ear side. The success and
 * cancelled flags can only be switched on, never back off.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandProcessedArgsBuilder<TResult>
    {
        private TResult _commandResultValue;
        private IHiCommand _processedHiCommand;
        private bool _completionSuccessful;
        private IBasicHearingAid _hearingAid;
        private bool _isCancelled;
        /// <summary>
        /// Stays null unless WithDetails is called, and Build copies that null over the empty
        /// default in HiCommandProcessedArgs.
        /// </summary>
        private string _details;


        /// <summary>
        /// Each call returns a fresh object that reflects the builder's current fields.
        /// </summary>
        public HiCommandProcessedArgs<TResult> Build()
        {
            var result = new HiCommandProcessedArgs<TResult>
            {
                CommandResultValue = _commandResultValue,
                ProcessedCommand = _processedHiCommand,
                CompletionSuccessful = _completionSuccessful,
                IsCancelled = _isCancelled,
                HeaingAid = _hearingAid,
                Details = _details
            };
            return result;
        }

        public HiCommandProcessedArgsBuilder<TResult> WithCommandResultValue(TResult commandResultValue)
        {
            _commandResultValue = commandResultValue;
            return this;
        }

        public HiCommandProcessedArgsBuilder<TResult> WithProcessedCommand(IHiCommand hiCommand)
        {
            _processedHiCommand = hiCommand;
            return this;
        }

        /// <summary>
        /// A second call replaces the hearing aid recorded by the first call.
        /// </summary>
        public HiCommandProcessedArgsBuilder<TResult> WithProcessedEarSide(IBasicHearingAid hearingAid)
        {
            _hearingAid = hearingAid;
            return this;
        }

        public HiCommandProcessedArgsBuilder<TResult> WithCompletionSuccessful()
        {
            _completionSuccessful = true;
            return this;
        }

        public HiCommandProcessedArgsBuilder<TResult> WithIsCancelled()
        {
            _isCancelled = true;
            return this;
        }

        public HiCommandProcessedArgsBuilder<TResult> WithDetails(string details)
        {
            _details = details;
            return this;
        }
    }
}
