/*
 * Exercises AutofacLocatorService through its ILocator and IBasicLocator sides and through the
 * IBasicServiceCollection adapter. One test registers a multi-interface singleton, a transient
 * type, a disposable type and an instance, then builds. It checks resolution, the registration
 * queries, the static current-locator properties and the initialized callbacks.
 */
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.ServiceLocator;
using Xunit;

namespace Foundation.Core.Tests.Infrastructure
{
    /// <summary>
    /// Build replaces the static Locator.Current and BasicLocator.CurrentBasic, so this class joins
    /// the Locator collection; xUnit runs the tests of one collection one after another.
    /// </summary>
    [Collection("Locator")]
    public class LocatorTests
    {
        public interface IFirst { }
        public interface ISecond { }
        public class Both : IFirst, ISecond { }
        public class Plain { }
        public class Resource : IDisposable { public bool Disposed; public void Dispose() => Disposed = true; }

        [Fact]
        public void RegistersBuildsAndResolvesThroughBothLayers()
        {
            var locator = new AutofacLocatorService();
            IBasicServiceCollection services = new LocatorBasicServiceCollectionAdapter(locator);
            var basicCalls = 0;
            var calls = 0;
            // This listener removes itself while it is being called, and the final assertion that
            // no listener remains depends on that.
            void OnInitialized(IBasicLocator l)
            {
                basicCalls++;
                l.UnregisterFromLocatorIsInitialized(OnInitialized);
            }
            ((IBasicLocator)locator).RegisterOnLocatorIsInitialized(OnInitialized);
            // A second listener on the ILocator side is counted separately, and each listener must
            // fire exactly once when Build runs.
            locator.RegisterOnLocatorIsInitialized((ILocator _) => calls++);

            services.RegisterManySingleton<Both>(typeof(IFirst), typeof(ISecond));
            services.Register<Plain>();
            services.Register<Resource>();
            services.RegisterInstance("instance");
            locator.Build();

            Assert.Same(locator, Locator.Current);
            Assert.Same(locator, BasicLocator.CurrentBasic);
            Assert.Same(Locator.Current.Resolve<IFirst>(), BasicLocator.CurrentBasic.Resolve<ISecond>());
            // Register without a singleton option gives a new Plain on every resolve.
            Assert.NotSame(locator.Resolve<Plain>(), locator.Resolve<Plain>());
            Assert.False(locator.CreateInstance<Resource>().Disposed);
            Assert.Equal("instance", locator.Resolve<string>());
            Assert.True(locator.IsRegistered<IFirst>());
            // False because IDisposable was never registered as a service, even though Resource
            // implements it.
            Assert.False(locator.IsRegistered<IDisposable>());
            Assert.Equal(1, basicCalls);
            Assert.Equal(1, calls);
            Assert.Empty(((IBasicLocator)locator).GetAllOnInitializedListener());
        }
    }
}
