using System;
using System.Collections.Generic;
using System.Threading;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Class used for building a HiCommandArgs object.
    /// </summary>
    public class HiCommandArgsBuilder
    {
        #region Private members

        /// <summary>
        /// Holds a collection of IHiCommand objects.
        /// </summary>
        private readonly List<IHiCommand> _hiCommands;

        /// <summary>
        /// Callback used when a command is enqueued in the HiMediator.
        /// </summary>
        private Func<HiCommandIssueArgs, System.Threading.Tasks.Task<HiCommandIssueResolveArgs>> _hiCommandIssueCallback;

        /// <summary>
        /// Callback used when a command has been successfully sent.
        /// </summary>
        private Action<HiCommandProcessedArgs<object>> _hiCommandProcessedCallback;

        /// <summary>
        /// A Channel that, if set, will be forced when a command is enqueued in the HiMediator.
        /// </summary>
        private Channel _forcedChannel;

        /// <summary>
        /// If set enables sending commands with a timeout.
        /// </summary>
        private CancellationToken _cancellationToken;

        #endregion

        #region Constructor

        public HiCommandArgsBuilder()
        {
            // The list is created here so the Add methods work on a new builder. Because the field
            // is readonly, every Build call sees this same list.
            _hiCommands = new List<IHiCommand>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates a new HiCommandArgs instance with all commands set.
        /// </summary>
        /// <returns>HiCommandArgs instance</returns>
        public HiCommandArgs<object> Build()
        {
            // The command list is handed over by reference, not copied. Commands added after Build
            // also appear in args built earlier, and two Build calls share one list. Unset
            // callbacks are null, and an unset token is default(CancellationToken), which never
            // cancels.
            return new HiCommandArgs<object>
            {
                HiCommand = _hiCommands,
                HiCommandIssueCallback = _hiCommandIssueCallback,
                HiCommandProcessedCallback = _hiCommandProcessedCallback,
                ForcedChannel = _forcedChannel,
                CancellationToken = _cancellationToken
            };
        }

        /// <summary>
        /// Add a command to the command collection of the HiCommandArgs instance.
        /// </summary>
        /// <param name="hiCommand">The command to be added</param>
        /// <returns>HiCommandArgsBuilder</returns>
        public HiCommandArgsBuilder AddHiCommand(IHiCommand hiCommand)
        {
            // Commands keep the order they were added in. Duplicates and null entries are not
            // filtered out.
            _hiCommands.Add(hiCommand);
            return this;
        }

        /// <summary>
        /// Add a collection of commands to the command collection of the HiCommandArgs instance.
        /// </summary>
        /// <param name="hiCommands">IEnumerable containing the commands to be added</param>
        /// <returns>HiCommandArgsBuilder</returns>
        public HiCommandArgsBuilder AddHiCommands(IEnumerable<IHiCommand> hiCommands)
        {
            // A null collection makes List.AddRange throw an ArgumentNullException, and the list
            // is left unchanged.
            _hiCommands.AddRange(hiCommands);
            return this;
        }

        /// <summary>
        /// Takes the forced channel used to enqueue the commands.
        /// </summary>
        /// <param name="forcedChannel">The forced channel</param>
        /// <returns>HiCommandArgsBuilder</returns>
        public HiCommandArgsBuilder WithForcedChannel(Channel forcedChannel)
        {
            // A later call replaces the earlier channel. Without any call, the field keeps its
            // default value.
            _forcedChannel = forcedChannel;
            return this;
        }

        /// <summary>
        /// Takes the cancellation token to be used when enqueueing commands.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>HiCommandArgsBuilder</returns>
        public HiCommandArgsBuilder WithCancellationToken(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
            return this;
        }

        /// <summary>
        /// Takes the callback used when a command is enqueued.
        /// </summary>
        /// <param name="hiCommandIssueCallback">The callback</param>
        /// <returns>HiCommandArgsBuilder</returns>
        public HiCommandArgsBuilder WithCommandIssueCallback(Func<HiCommandIssueArgs, System.Threading.Tasks.Task<HiCommandIssueResolveArgs>> hiCommandIssueCallback)
        {
            // Only one callback is kept, so a second call replaces the first rather than adding to
            // it.
            _hiCommandIssueCallback = hiCommandIssueCallback;
            return this;
        }

        /// <summary>
        /// Takes the callback to be invoked when a command has been successfully processed.
        /// </summary>
        /// <param name="hiCommandProcessedCallback">The callback</param>
        /// <returns>HiCommandArgsBuilder</returns>
        public HiCommandArgsBuilder WithCommandProcessedCallback(Action<HiCommandProcessedArgs<object>> hiCommandProcessedCallback)
        {
            // Only one callback is kept, so a second call replaces the first.
            _hiCommandProcessedCallback = hiCommandProcessedCallback;
            return this;
        }

        #endregion
    }
}
