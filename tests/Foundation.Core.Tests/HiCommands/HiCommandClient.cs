/*
 * Wires the command queue, processor, execution manager and channel manager into one Autofac
 * container as singletons. A test calls Connect to register a simulated hearing aid on a channel,
 * Enqueue to submit commands, then WaitFor with the expected callback count before reading
 * Processed, Issues or Result. Every callback adds its args to one of the two queues and releases
 * one semaphore count, so WaitFor counts processed and issue reports alike.
 */
using System.Collections.Concurrent;
using Autofac;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.LegacyTypes;
using Foundation.Simulators.HearingAid;
using Xunit;
using HiConfiguration = Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration;

namespace Foundation.Core.Tests.HiCommands
{
    /// <summary>
    /// A client of the command pipeline: the container registers the pipeline as FoundationBase does, the client announces
    /// simulated hearing aids on channels, enqueues commands and collects what the callbacks report.
    /// </summary>
    internal sealed class HiCommandClient
    {
        /// <summary>
        /// Starts at zero and gains one count per callback; WaitFor takes one count per expected
        /// callback, so counts not yet taken carry into a later WaitFor.
        /// </summary>
        private readonly SemaphoreSlim _reported = new SemaphoreSlim(0);

        public HiCommandClient()
        {
            var builder = new ContainerBuilder();
            // SingleInstance gives every resolve and every constructor dependency the same object,
            // so the queue and managers resolved below are the ones the pipeline works with.
            builder.RegisterType<CommandUtils>().SingleInstance();
            builder.RegisterType<HiCommandQueue>().As<IHiCommandQueue>().SingleInstance();
            builder.RegisterType<HiCommandProcessor>().As<IHiCommandProcessor>().SingleInstance();
            builder.RegisterType<HiCommandExecutionManager>().As<IHiCommandExecutionManager>().SingleInstance();
            builder.RegisterType<HiChannelManager>().As<IHiChannelManager>().SingleInstance();
            var container = builder.Build();
            Queue = container.Resolve<IHiCommandQueue>();
            Channels = container.Resolve<IHiChannelManager>();
            Executions = container.Resolve<IHiCommandExecutionManager>();
        }

        public IHiCommandQueue Queue { get; }
        public IHiChannelManager Channels { get; }
        public IHiCommandExecutionManager Executions { get; }

        /// <summary>
        /// Both sides carry an empty configuration; callbacks name the side they report for through
        /// HeaingAid.Side.
        /// </summary>
        public BasicHearingSystem System { get; } = new BasicHearingSystem
        {
            Left = new BasicHearingAid(new HiConfiguration(), Side.Left),
            Right = new BasicHearingAid(new HiConfiguration(), Side.Right)
        };

        public ConcurrentQueue<HiCommandProcessedArgs<object>> Processed { get; } = new ConcurrentQueue<HiCommandProcessedArgs<object>>();
        public ConcurrentQueue<HiCommandIssueArgs> Issues { get; } = new ConcurrentQueue<HiCommandIssueArgs>();

        /// <summary>
        /// Registers the channel's priority, marks it available unless available is false, and
        /// registers the new simulated hearing aid as an execution, so the pipeline can route
        /// commands for that channel to it.
        /// </summary>
        public SimulatedHearingAid Connect(HiCommandChannels channel, int priority, bool available = true)
        {
            var hearingAid = new SimulatedHearingAid(channel);
            Channels.RegisterChannelPriorities(new[] { new HiChannelPriorityBuilder().WithChannel(channel).WithPriority(priority).Build() });
            if (available)
            {
                Channels.RegisterChannelAvailability(channel);
            }

            Executions.RegisterHiCommandExecution(hearingAid);
            return hearingAid;
        }

        /// <summary>Enqueues each command in its own args, in order.</summary>
        public void Enqueue(params IHiCommand[] commands) => Enqueue(b => b, commands);

        /// <summary>
        /// The with function runs on the builder before the callbacks are attached, which lets a
        /// test add a forced channel or a cancellation token per command.
        /// </summary>
        public void Enqueue(Func<HiCommandArgsBuilder, HiCommandArgsBuilder> with, params IHiCommand[] commands)
        {
            foreach (var command in commands)
            {
                Queue.EnqueueHiCommand(with(new HiCommandArgsBuilder().AddHiCommand(command))
                    .WithCommandProcessedCallback(args => { Processed.Enqueue(args); _reported.Release(); })
                    .WithCommandIssueCallback(issue =>
                    {
                        Issues.Enqueue(issue);
                        _reported.Release();
                        // Resolving with DiscardCommand drops the command after the issue, so the
                        // queue moves on to the next command instead of holding this one.
                        return Task.FromResult(new HiCommandIssueResolveArgs { DiscardCommand = true });
                    })
                    .Build());
            }
        }

        /// <summary>Waits for this many callbacks (processed or issue) in all.</summary>
        public void WaitFor(int callbacks)
        {
            for (var i = 0; i < callbacks; i++)
            {
                // Each wait allows up to 20 seconds per callback, so a missing callback fails the
                // test with how many came rather than hanging.
                Assert.True(_reported.Wait(TimeSpan.FromSeconds(20)), $"only {i} of {callbacks} callbacks came");
            }
        }

        /// <summary>The result the given side reported for the given command.</summary>
        public object Result(IHiCommand command, Side side)
        {
            // Single fails the test if the side reported the command more than once or not at all;
            // a failed completion fails with its Details text.
            var processed = Processed.Single(p => p.ProcessedCommand == command && p.HeaingAid.Side == side);
            Assert.True(processed.CompletionSuccessful, processed.Details);
            return processed.CommandResultValue;
        }
    }
}
