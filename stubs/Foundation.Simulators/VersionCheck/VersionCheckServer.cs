// Stand-in for the app version-control backend that VersionCheckManager asks
// ("{ServerUrl}pwd=..&brand=..&app=..&v=..&lang=..&os=.."): a loopback HTTP server that computes
// {isalert, islock, message_title, message_text} from the query and a data file of version rules
// (version-rules.json, shipped beside this file; another rules file can be handed in).
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace Foundation.Simulators.VersionCheck
{
    public sealed class VersionCheckServer : IDisposable
    {
        private readonly JsonElement _apps;
        private readonly LoopbackHttpServer _server;

        /// <summary>The URL to set as VersionCheckInfo.ServerUrl (the query follows it directly).</summary>
        public string ServerUrl => _server.BaseUrl + "versioninfo?";

        public VersionCheckServer(string rulesJson = null)
        {
            rulesJson ??= ReadDefaultRules();
            _apps = JsonDocument.Parse(rulesJson).RootElement.GetProperty("apps").Clone();
            _server = new LoopbackHttpServer(HandleAsync);
        }

        private static string ReadDefaultRules()
        {
            using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Foundation.Simulators.VersionCheck.version-rules.json");
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        private async Task HandleAsync(HttpListenerContext context)
        {
            var request = context.Request;
            var query = request.QueryString;
            if (request.HttpMethod != "GET" || request.Url.AbsolutePath != "/versioninfo")
            {
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                return;
            }

            var app = FindApp(query["app"]);
            if (app == null)
            {
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                return;
            }

            if (app.Value.GetProperty("password").GetString() != query["pwd"])
            {
                context.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return;
            }

            if (!Version.TryParse(query["v"], out var version))
            {
                context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                return;
            }

            var answer = Answer(app.Value, query["brand"], version, query["lang"]);
            var body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(body);
        }

        private JsonElement? FindApp(string appName)
        {
            foreach (var app in _apps.EnumerateArray())
            {
                if (app.GetProperty("app").GetString() == appName)
                {
                    return app;
                }
            }

            return null;
        }

        /// <summary>The first rule for the brand ("*" for all) whose "below" version is above the asked version decides.</summary>
        private static Dictionary<string, object> Answer(JsonElement app, string brand, Version version, string language)
        {
            foreach (var rule in app.GetProperty("rules").EnumerateArray())
            {
                var ruleBrand = rule.GetProperty("brand").GetString();
                if ((ruleBrand != "*" && ruleBrand != brand) || version >= Version.Parse(rule.GetProperty("below").GetString()))
                {
                    continue;
                }

                var messages = rule.GetProperty("messages");
                if (language == null || !messages.TryGetProperty(language, out var message))
                {
                    message = messages.GetProperty("en");
                }

                return Response(Flag(rule, "alert"), Flag(rule, "lock"), message.GetProperty("title").GetString(), message.GetProperty("text").GetString());
            }

            return Response(false, false, string.Empty, string.Empty);
        }

        private static bool Flag(JsonElement rule, string name)
        {
            return rule.TryGetProperty(name, out var flag) && flag.GetBoolean();
        }

        private static Dictionary<string, object> Response(bool isAlert, bool isLock, string title, string text)
        {
            return new Dictionary<string, object>
            {
                ["isalert"] = isAlert,
                ["islock"] = isLock,
                ["message_title"] = title,
                ["message_text"] = text
            };
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }
}
