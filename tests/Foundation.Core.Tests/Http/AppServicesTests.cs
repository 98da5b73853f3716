/*
 * Resolves application services from the locator HttpRig builds and checks each in isolation: JSON
 * serialization round trips and error handling, lifecycle callbacks turning into state change
 * events, debug view item filtering and meta information registration. xUnit creates the class per
 * test, so each test gets a new configuration and locator from the constructor.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Foundation.Core.BusinessLayer.Manager.Lifecycle;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.BusinessLayer.ServiceLocator;
using Xunit;

namespace Foundation.Core.Tests.Http
{
    [Collection("Http")]
    public class AppServicesTests
    {
        private readonly AutofacLocatorService _locator;

        public AppServicesTests()
        {
            var configuration = HttpRig.NewConfiguration();
            _locator = HttpRig.BuildLocator(configuration, new HttpRig.AppUtils(configuration), new HttpRig.Connectivity());
        }

        private class Sample
        {
            public string Name { get; set; }
            public int[] Values { get; set; }
        }

        [Fact]
        public async Task SerializationRoundTripsJson()
        {
            var serialization = _locator.Resolve<ISerializationService>();

            var json = await serialization.SerializeJsonStringAsync(new Sample { Name = "a", Values = new[] { 1, 2 } });
            var back = await serialization.DeserializeJsonStringAsync<Sample>(json);

            Assert.Equal("a", back.Name);
            Assert.Equal(new[] { 1, 2 }, back.Values);
        }

        [Fact]
        public void SerializationErrorsGiveDefaultsOrAreRefused()
        {
            var serialization = new SerializationService();

            // Malformed JSON gives the type's default instead of throwing: null for a class and 0
            // for int.
            Assert.Null(serialization.DeserializeJsonString<Sample>("{not json"));
            Assert.Equal(0, serialization.DeserializeJsonString<int>("\"x\""));
            Assert.Throws<NotImplementedException>(() => serialization.SerializeJsonString(new Sample(), useCustomConverter: true));
        }

        [Fact]
        public void LifecycleCallsRaiseTheStateChanges()
        {
            var observer = _locator.Resolve<ILifecycleObserver>();
            var manager = _locator.Resolve<ILifecycleManager>();
            var changes = new List<(AppLifecycleChange, AppState)>();
            // The handler reads CurrentAppState while the event fires, so the assertion also
            // proves the state was updated before the event was raised.
            manager.AppStateChanged += (_, change) => changes.Add((change, manager.CurrentAppState));

            observer.OnStart();
            observer.OnSleep();
            observer.OnResume();

            Assert.Equal(new[] { (AppLifecycleChange.Start, AppState.Foreground), (AppLifecycleChange.Sleep, AppState.Background), (AppLifecycleChange.Resume, AppState.Foreground) }, changes);
        }

        [Fact]
        public void DebugViewItemsAreFilteredByRiskRelevance()
        {
            var service = _locator.Resolve<IDebugViewItemService>();
            service.RegisterDebugViewItem(DebugViewItem.From("Log", () => { }));
            service.RegisterDebugViewItem(DebugViewItem.From("Fitting", true, () => { }));
            // A second item titled Log, this one risk relevant, is registered after the non-risk
            // Log.
            service.RegisterDebugViewItem(DebugViewItem.From("Log", true, () => { }));

            // Only one Log appears, and it shows before risk-relevant items are enabled, so the
            // first Log registration is kept and the later duplicate title is not added.
            Assert.Equal(new[] { "Log" }, service.Options.Select(item => item.Title));
            service.ShowRiskRelevantDebugViewItems = true;
            Assert.Equal(new[] { "Log", "Fitting" }, service.Options.Select(item => item.Title));
        }

        [Fact]
        public void MetaInformationIsRegisteredOnceFromAType()
        {
            var manager = _locator.Resolve<IMetaInformationManager>();

            manager.RegisterInformation(MetaInformationData.FromType(typeof(MetaInformationManager)));
            // A second registration from another type still leaves a single entry, whose name and
            // version come from the assembly of MetaInformationManager.
            manager.RegisterInformation(MetaInformationData.FromType(typeof(IVersionCheckManager)));

            var info = Assert.Single(manager.MetaInformation);
            Assert.Equal("Foundation.Core", info.ComponentName);
            Assert.Equal(typeof(MetaInformationManager).Assembly.GetName().Version, info.ComponentVersion);
        }
    }
}
