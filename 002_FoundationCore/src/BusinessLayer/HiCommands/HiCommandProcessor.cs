/*
 * Entry point for running a command chain. It validates the arguments and stops early if the chain
 * is already cancelled. Otherwise it asks IHiCommandExecutionManager for an execution, using the
 * forced channel or, when there is none, channel priority, and then awaits that execution. If no
 * execution can be found, it notifies the issue callback and then throws, so callers see both the
 * callback and the exception.
 */
using Foundation.Core.BusinessLayer.Logger;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandProcessor : IHiCommandProcessor
    {
        private readonly IHiCommandExecutionManager _commandExecutionManager;

        public HiCommandProcessor(IHiCommandExecutionManager commandExecutionManager)
        {
            _commandExecutionManager = commandExecutionManager;
        }

        public virtual async Task ProcessHiCommand(HiCommandArgs<object> hiCommandArgs)
        {
            // Throws ArgumentNullException for null args or a null command list before the token
            // is read.
            VerifyParameters(hiCommandArgs);

            // Cancellation is checked only once, here; cancellation that arrives later is left to
            // the chosen execution.
            if (hiCommandArgs.CancellationToken.IsCancellationRequested)
            {
                HandleCancelledCommand(hiCommandArgs);
                return;
            }

            // A null ForcedChannel lets the execution manager choose by channel priority.
            var supportedChannel = hiCommandArgs.ForcedChannel;
            var targetExecution = _commandExecutionManager.ResolveHiCommandExecution(hiCommandArgs, supportedChannel);

            // If no execution has been found supporting the current set used channel, the command cannot be handled
            if (targetExecution == null)
            {
                // The callback's returned advice is not read; the exception follows in every case.
                await HandleNoExecutionAvailable(hiCommandArgs);
                // When no channel was forced, the interpolated null shows as an empty channel
                // name.
                throw new InvalidOperationException($"No CommandExecution for channel {supportedChannel} is available");
            }

            await targetExecution.ExecuteHiCommandAsync(hiCommandArgs);
        }

        /// <param name="hiCommandArgs">The hi command information to be used.</param>
        private static async Task HandleNoExecutionAvailable(HiCommandArgs<object> hiCommandArgs)
        {
            // Without a callback there is nobody to notify, and the caller still gets the
            // exception.
            if (hiCommandArgs.HiCommandIssueCallback == null)
            {
                return;
            }

            // Create issuearg and call callback.
            var hiCommandIssueArgs = new HiCommandIssueArgsBuilder().WithIssueCode(HiCommandIssueCodes.NoChannelsAvailable).Build();
            if (hiCommandArgs.HiCommandIssueCallback != null)
            {
                await hiCommandArgs.HiCommandIssueCallback(hiCommandIssueArgs);
            }
        }

        private void HandleCancelledCommand(HiCommandArgs<object> hiCommandArgs)
        {
            // Only the first command in the chain is reported; an empty chain reports nothing.
            var command = hiCommandArgs.HiCommand.FirstOrDefault();
            if (command == null)
            {
                return;
            }

            Log.Message("hiCommandArgs was cancelled per user request.", "", LogChannels.None);

            var processedBuilder = new HiCommandProcessedArgsBuilder<object>()
                .WithProcessedCommand(command)
                .WithIsCancelled();

            // Notify outside world, no command processed here, however
            if (command.Left != null)
            {
                // The same builder is reused. If both sides are set, the callback fires twice:
                // first with Left, then with Right, each with its own built object.
                processedBuilder = processedBuilder.WithProcessedEarSide(command.Left);
                hiCommandArgs.HiCommandProcessedCallback?.Invoke(processedBuilder.Build());
            }

            if (command.Right != null)
            {
                processedBuilder = processedBuilder.WithProcessedEarSide(command.Right);
                hiCommandArgs.HiCommandProcessedCallback?.Invoke(processedBuilder.Build());
            }
        }

        /// <summary>
        /// Checks only for nulls; an empty command list passes and is handled later.
        /// </summary>
        private static void VerifyParameters(HiCommandArgs<object> hiCommandArgs)
        {
            if (hiCommandArgs == null)
            {
                throw new ArgumentNullException("No valid hiCommandArgs were given");
            }

            if (hiCommandArgs.HiCommand == null)
            {
                throw new ArgumentNullException("No valid hiCommand was given");
            }
        }
    }
}
