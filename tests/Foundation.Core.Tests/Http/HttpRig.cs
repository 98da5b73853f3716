/*
 * Supplies the shared setup for the HTTP and version-check tests: simple platform objects, the
 * area's locator registrations, and a loopback echo server. BuildLocator takes the caller's
 * configuration, app utilities and connectivity objects as registered instances, so those objects
 * must exist before it is called, and a test can change them afterwards to steer the code it
 * resolves. NewHttpManager skips the locator and builds an HttpManager by hand. EchoServer answers
 * real HTTP requests, queues a record of each one, and sends that record back as JSON so a test
 * can check what the client actually sent.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Foundation.Core.BusinessLayer.Manager.Lifecycle;
using Foundation.Core.BusinessLayer.Manager.VersionCheck;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.BusinessLayer.ServiceLocator;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Core.DataAccessLayer;
using Foundation.Simulators.VersionCheck;

namespace Foundation.Core.Tests.Http
{
    /// <summary>These tests log through the static Log and build the static Locator: they run alone, beside no other collection.</summary>
    [Xunit.CollectionDefinition("Http", DisableParallelization = true)]
    public class HttpCollection { }

    /// <summary>The client's platform pieces (connectivity, message handler, app utilities, localization) and the area's registrations as FoundationBase makes them.</summary>
    public static class HttpRig
    {
        public class Connectivity : IConnectivityManager
        {
            /// <summary>
            /// Settable so a test can switch the reported connectivity; IsInternetConnected just
            /// returns it, and it starts as true.
            /// </summary>
            public bool Online { get; set; } = true;
            public bool IsInternetConnected() => Online;
        }

        public class HandlerService : IHttpMessageHandlerService
        {
            /// <summary>
            /// Each call creates a new SocketsHttpHandler; nothing here caches or disposes it.
            /// </summary>
            public HttpMessageHandler GetHttpMessageHandler() => new SocketsHttpHandler();
        }

        public class AppUtils : ApplicationUtilsBase
        {
            /// <summary>
            /// Passes the private Localization below to the base class, whose Localize returns the
            /// key unchanged.
            /// </summary>
            public AppUtils(IFoundationConfigurationManager configuration) : base(configuration, new Localization()) { }
            /// <summary>
            /// Mutable, and it backs both version getters below, so a test sets it before a check
            /// to choose the version the app reports.
            /// </summary>
            public string Version { get; set; } = "1.0.0";
            public override string GetOsName() => "Linux";
            public override string GetOsVersion() => "6.1";
            public override string GetDeviceName() => "test host";
            public override string GetAppMajorMinorPatchVersion() => Version;
            public override string GetAppVersion() => Version;
            public override string GetAppCenterKey() => string.Empty;
        }

        private class Localization : ILocalizationManager
        {
            /// <summary>
            /// Only "en" and "de" are known, so GetLanguage throws KeyNotFoundException for any
            /// other locale, and GetLanguageCode throws InvalidOperationException from First for a
            /// language missing from this map.
            /// </summary>
            public Dictionary<string, EnumLanguage> SupportedLanguages { get; } = new() { ["en"] = EnumLanguage.English, ["de"] = EnumLanguage.German };
            public void InitLanguage(EnumLanguage initLanguage = EnumLanguage.English) { }
            public void UpdateLanguage(EnumLanguage language, object context = null) { }
            public EnumLanguage GetLanguage(string locale) => SupportedLanguages[locale];
            /// <summary>
            /// Returns the key itself, so any text that would be localized stays predictable in
            /// assertions.
            /// </summary>
            public string Localize(string key) => key;
            public string GetLanguageCode(EnumLanguage enumLanguage) => SupportedLanguages.First(pair => pair.Value == enumLanguage).Key;
        }

        public static IFoundationConfigurationManager NewConfiguration()
        {
            // Two separate demo repository instances are passed, one for each constructor
            // parameter.
            return new FoundationConfigurationManager(new FoundationConfigurationDemoRepository(), new FoundationConfigurationDemoRepository());
        }

        /// <summary>Registers this area's classes as FoundationBase.RegisterDependencies does, plus the client's pieces, and builds the locator.</summary>
        public static AutofacLocatorService BuildLocator(IFoundationConfigurationManager configuration, AppUtils appUtils, Connectivity connectivity)
        {
            var locator = new AutofacLocatorService();
            IBasicServiceCollection services = new LocatorBasicServiceCollectionAdapter(locator);
            // One LifecycleManager singleton serves both ILifecycleManager and ILifecycleObserver;
            // LocatorTests shows that both interfaces of such a registration resolve to the same
            // object.
            services.RegisterManySingleton<LifecycleManager>(typeof(ILifecycleManager), typeof(ILifecycleObserver));
            services.RegisterSingleton<IFirmwareVersionCheck, FirmwareVersionCheck>();
            services.RegisterSingleton<IVersionCheckManager, VersionCheckManager>();
            // Registered as concrete singletons so a test can resolve VersionCheckInfo and change
            // it before the check runs, as VersionCheckTests does with ServerUrl.
            services.RegisterSingleton<VersionCheckResponse>();
            services.RegisterSingleton<VersionCheckInfo>();
            services.RegisterSingleton<IDebugViewItemService, DebugViewItemService>();
            services.RegisterSingleton<IHttpManager, HttpManager>();
            services.RegisterSingleton<ISerializationService, SerializationService>();
            services.RegisterSingleton<IMetaInformationManager, MetaInformationManager>();

            // The caller's objects go in as instances, so later changes to them, such as
            // AppUtils.Version or Connectivity.Online, are seen through this locator.
            services.RegisterInstance(configuration);
            services.RegisterInstance<ApplicationUtilsBase>(appUtils);
            services.RegisterInstance<IConnectivityManager>(connectivity);
            services.RegisterSingleton<IHttpMessageHandlerService, HandlerService>();
            // LocatorTests shows that Build also makes this locator Locator.Current and
            // BasicLocator.CurrentBasic, which is static state shared across tests.
            locator.Build();
            return locator;
        }

        public static IHttpManager NewHttpManager(Connectivity connectivity)
        {
            // Wires an HttpManager directly, without the locator, for tests that only need the
            // client and a controllable connectivity.
            return new HttpManager(connectivity, new SerializationService(), new HandlerService());
        }
    }

    /// <summary>A loopback server that records each request and echoes it back as JSON; "/status/N" answers status N, "/slow" waits.</summary>
    public sealed class EchoServer : IDisposable
    {
        private readonly LoopbackHttpServer _server;

        /// <summary>
        /// A ConcurrentQueue because the listener callback runs apart from the test thread; entries
        /// appear in the order the handler enqueues them.
        /// </summary>
        public ConcurrentQueue<Echo> Requests { get; } = new();

        /// <summary>
        /// The path is appended to BaseUrl by plain concatenation, with nothing inserted between
        /// them.
        /// </summary>
        public string Url(string path = "echo") => _server.BaseUrl + path;

        public EchoServer()
        {
            _server = new LoopbackHttpServer(HandleAsync);
        }

        private async Task HandleAsync(HttpListenerContext context)
        {
            var request = context.Request;
            // A header that is missing comes back as null, and the body is read to the end before
            // the record is queued.
            var echo = new Echo
            {
                Method = request.HttpMethod,
                Authorization = request.Headers["Authorization"],
                Custom = request.Headers["X-Custom"],
                Body = await new StreamReader(request.InputStream).ReadToEndAsync()
            };
            // The request is queued before its path is examined, so status and slow requests are
            // recorded too.
            Requests.Enqueue(echo);

            var path = request.Url.AbsolutePath;
            if (path.StartsWith("/status/"))
            {
                // Parses the text after "/status/" as the status code; for example, "/status/404"
                // sets 404.
                context.Response.StatusCode = int.Parse(path.Substring("/status/".Length));
                if (context.Response.StatusCode == 204)
                {
                    // A 204 reply must carry no body, so the method returns here before the JSON
                    // is written.
                    return;
                }
            }
            else if (path == "/slow")
            {
                // Holds the reply for 2000 ms, then writes the echo with the default status.
                await Task.Delay(2000);
            }
            else if (echo.Method == "POST")
            {
                // Any other POST answers 201; other methods keep the listener's default status,
                // 200.
                context.Response.StatusCode = 201;
            }

            // The record is serialized with Newtonsoft.Json, so the client receives the method,
            // headers and body the server saw.
            var body = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(echo));
            await context.Response.OutputStream.WriteAsync(body);
        }

        public void Dispose() => _server.Dispose();

        public class Echo
        {
            public string Method { get; set; }
            public string Authorization { get; set; }
            public string Custom { get; set; }
            public string Body { get; set; }
        }
    }
}
