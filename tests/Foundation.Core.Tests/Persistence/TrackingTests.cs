/*
 * Tests TrackingManager with a channel that records events. Foreground and background events go to
 * separate lists. Default parameters are added to each event, and the event's own value wins on a
 * clash. A disabled state persists through the settings database. Track-once events are dropped as
 * repeats until the app sleeps and resumes.
 */
using Foundation.Core.BusinessLayer.Manager.Lifecycle;
using Foundation.Core.BusinessLayer.Manager.Tracking;
using Xunit;

namespace Foundation.Core.Tests.Persistence
{
    [Collection("Log")]
    public class TrackingTests
    {
        /// <summary>
        /// Records what the manager sends so the tests can assert on it.
        /// </summary>
        private class Channel : ITrackingChannel
        {
            public readonly List<TrackingEvent> Foreground = new List<TrackingEvent>();
            public readonly List<TrackingEvent> Background = new List<TrackingEvent>();
            public void Track(TrackingEvent trackingEvent) => Foreground.Add(trackingEvent);
            public void TrackFromBackground(TrackingEvent trackingEvent) => Background.Add(trackingEvent);
        }

        /// <summary>
        /// Every event has screen=home, so the clash with the default screen=default can be
        /// checked. The context id is null unless one is given.
        /// </summary>
        private static TrackingEvent Event(string id, TrackOnceType once = TrackOnceType.None, string context = null) =>
            new TrackingBuilder().WithEventId(id).WithParameter("screen", "home").WithTrackOnce(once).WithContextId(context).Build();

        [Fact]
        public void EventsReachTheChannelWithTheDefaultParameters()
        {
            using var setup = new PersistenceSetup();
            var channel = new Channel();
            var tracking = new TrackingManager(channel, new LifecycleManager(), setup.NewConfigurationManager());
            tracking.DefaultParameter = new Dictionary<string, string> { { "brand", "Brivivia" }, { "screen", "default" } };

            tracking.Track(Event("opened"));
            tracking.TrackFromBackground(Event("synced"));

            Assert.Equal("opened", channel.Foreground.Single().EventId);
            // The event's "home" wins over the default screen, and brand is added. xUnit compares
            // the dictionaries by content.
            Assert.Equal(new Dictionary<string, string> { { "screen", "home" }, { "brand", "Brivivia" } }, channel.Foreground[0].Properties);
            // Background events get the default parameters too.
            Assert.Equal("Brivivia", channel.Background.Single().Properties["brand"]);
        }

        [Fact]
        public void DisabledTrackingSendsNothingAndIsRemembered()
        {
            using var setup = new PersistenceSetup();
            var channel = new Channel();
            // Disable is called on a throwaway manager. The manager built next reads the same
            // database and starts out disabled.
            new TrackingManager(channel, new LifecycleManager(), setup.NewConfigurationManager()).Disable();

            var tracking = new TrackingManager(channel, new LifecycleManager(), setup.NewConfigurationManager());
            tracking.Track(Event("opened"));
            tracking.TrackFromBackground(Event("synced"));

            Assert.True(tracking.IsDisabled);
            Assert.Empty(channel.Foreground);
            Assert.Empty(channel.Background);
        }

        [Fact]
        public void TrackOnceEventsAreSentOncePerSession()
        {
            using var setup = new PersistenceSetup();
            var channel = new Channel();
            var lifecycle = new LifecycleManager();
            var tracking = new TrackingManager(channel, lifecycle, setup.NewConfigurationManager());

            // The second OnceForAction "paired" is a repeat. "b" shares the context "ctx" with
            // "a", so it is dropped. "c" has no context id and is not sent.
            tracking.Track(Event("paired", TrackOnceType.OnceForAction));
            tracking.Track(Event("paired", TrackOnceType.OnceForAction));
            tracking.Track(Event("a", TrackOnceType.OnceForContextData, "ctx"));
            tracking.Track(Event("b", TrackOnceType.OnceForContextData, "ctx"));
            tracking.Track(Event("c", TrackOnceType.OnceForContextData));
            // Only one more "paired" reaches the channel across the sleep and resume. The record
            // of sent events is reset by that cycle, and the repeat after it is still dropped.
            lifecycle.OnSleep();
            tracking.Track(Event("paired", TrackOnceType.OnceForAction));
            lifecycle.OnResume();
            tracking.Track(Event("paired", TrackOnceType.OnceForAction));

            Assert.Equal(new[] { "paired", "a", "paired" }, channel.Foreground.Select(e => e.EventId));
        }
    }
}
