/*
 * Checks the pipeline's rules around commands rather than their values: builder validation,
 * channel choice by priority, availability and forcing, the no-channel issue path and
 * cancellation. The pipeline tests each use their own HiCommandClient and count callbacks per
 * addressed side before asserting.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Xunit;
using HiConfiguration = Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration;

namespace Foundation.Core.Tests.HiCommands
{
    [Collection("Log")] // the pipeline logs through the static Log
    public class HiCommandRuleTests
    {
        [Fact]
        public void BuildersRejectAHearingAidWithoutSideKeepMissingSidesEmptyAndFillMissingDtos()
        {
            var unknownSide = new BasicHearingAid(new HiConfiguration(), Side.Unknown);
            var right = new BasicHearingAid(new HiConfiguration(), Side.Right);

            // Building for a hearing aid whose side is Unknown throws rather than producing a
            // command.
            Assert.Throws<HiCommandBaseException>(() => new MicMuteHiCommandBuilder().ForHearingAid(unknownSide).Build());
            // A system with only a right aid yields a command whose Left stays null and whose
            // SingleSide returns that right aid.
            var monaural = new MicMuteHiCommandBuilder().ForHearingSystem(new BasicHearingSystem { Right = right }).Build();
            Assert.Null(monaural.Left);
            Assert.Same(right, monaural.SingleSide());
            // Builders given no DTO still return commands with a non-null DTO, so results can be
            // read into it.
            Assert.NotNull(new GetDataLoggingHiCommandBuilder().Build().DataLoggingDto);
            Assert.NotNull(new GetConfigurationFileHiCommandBuilder().Build().ConfigFileDto);
        }

        [Fact]
        public void ChannelPrioritiesPickTheExecutionAndAForcedChannelOverridesThem()
        {
            var client = new HiCommandClient();
            var acoustic = client.Connect(HiCommandChannels.Acoustic, 1);
            // Acoustic gets priority 1 and the control channel 5; the first command going to the
            // control channel shows that the higher number wins when both are available.
            var control = client.Connect(HiCommandChannels.BasicControlCommand, 5);
            var first = new RfOnHiCommandBuilder().ForHearingSystem(client.System).Build();
            var forced = new RfOffHiCommandBuilder().ForHearingSystem(client.System).Build();

            client.Enqueue(first);
            client.Enqueue(b => b.WithForcedChannel(HiCommandChannels.Acoustic), forced);
            // 4 callbacks, since both commands address both sides. Each simulated aid lists a
            // command once in ExecutedCommands, not once per side, as the final assertions
            // require.
            client.WaitFor(4);
            // With the control channel withdrawn, the next command falls back to acoustic, the
            // only channel still available.
            client.Channels.DeregisterChannelAvailability(HiCommandChannels.BasicControlCommand);
            var fallback = new RfOnHiCommandBuilder().ForHearingAid(client.System.Left).Build();
            client.Enqueue(fallback);
            client.WaitFor(1);

            Assert.Equal(new IHiCommand[] { first }, control.ExecutedCommands);
            Assert.Equal(new IHiCommand[] { forced, fallback }, acoustic.ExecutedCommands);
        }

        [Fact]
        public void WithoutAnAvailableChannelTheIssueCallbackTellsAndTheQueueGoesOn()
        {
            var client = new HiCommandClient();
            // The channel is registered with its priority but not made available, so nothing can
            // run on it yet.
            var hearingAid = client.Connect(HiCommandChannels.BasicControlCommand, 1, available: false);
            var lost = new RfOnHiCommandBuilder().ForHearingAid(client.System.Left).Build();
            var forcedLost = new RfOnHiCommandBuilder().ForHearingAid(client.System.Left).Build();

            client.Enqueue(lost);
            // Forcing the Fapi channel, on which no hearing aid was connected, also ends in
            // NoChannelsAvailable instead of using the registered channel.
            client.Enqueue(b => b.WithForcedChannel(HiCommandChannels.Fapi), forcedLost);
            client.WaitFor(2);
            client.Channels.RegisterChannelAvailability(HiCommandChannels.BasicControlCommand);
            var next = new RfOffHiCommandBuilder().ForHearingAid(client.System.Left).Build();
            client.Enqueue(next);
            client.WaitFor(1);

            // Both lost commands were discarded by the client's issue callback, so once
            // availability returns only next runs and is processed.
            Assert.Equal(new[] { HiCommandIssueCodes.NoChannelsAvailable, HiCommandIssueCodes.NoChannelsAvailable }, client.Issues.Select(i => i.IssueCode));
            Assert.Equal(new IHiCommand[] { next }, hearingAid.ExecutedCommands);
            Assert.Equal(next, client.Processed.Single().ProcessedCommand);
        }

        [Fact]
        public void ACancelledTokenReportsEachSideCancelledWithoutExecuting()
        {
            var client = new HiCommandClient();
            var hearingAid = client.Connect(HiCommandChannels.BasicControlCommand, 1);
            var command = new RfOnHiCommandBuilder().ForHearingSystem(client.System).Build();

            // A token created already cancelled makes the pipeline report each side as cancelled
            // and unsuccessful, left first, without calling the aid.
            client.Enqueue(b => b.WithCancellationToken(new CancellationToken(true)), command);
            client.WaitFor(2);

            Assert.Empty(hearingAid.ExecutedCommands);
            Assert.All(client.Processed, p => Assert.True(p.IsCancelled && !p.CompletionSuccessful));
            Assert.Equal(new[] { Side.Left, Side.Right }, client.Processed.Select(p => p.HeaingAid.Side));
        }
    }
}
