// Stand-in for the data servers: the radio directory (token and "Pillow" routes), the price list, the update server and
// the remote-config server. A small working replacement: it answers from ApiServerData.json (shipped beside it),
// computing each answer from the query: search by name, country or tag, category lists and their stations, the
// stream URL of a station, the newer version for an app version, the config of a country over the default one.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using Foundation.Api.Account.Models.ApiResponses;
using Foundation.AppApi;
using Foundation.RadioApi;

namespace Foundation.Simulators.ApiServer;

public sealed class DataRoutes
{
    private sealed record Station(string Permalink, string Title, string Description, string Image, string Country, string[] Tags, string[] Categories, string Stream)
    {
        public RadioItem Item => new(Permalink, Title, Description, Image);
    }

    private sealed record Data(List<Station> Stations, Dictionary<string, List<RadioItem>> Categories, ProductsResponse Pricing, UpdateResponse Update, JsonObject Config);

    private readonly Data _data;
    private readonly ConcurrentDictionary<string, bool> _tokens = new();

    public DataRoutes()
    {
        using var stream = typeof(DataRoutes).Assembly.GetManifestResourceStream("Foundation.Simulators.ApiServer.ApiServerData.json");
        _data = JsonSerializer.Deserialize<Data>(stream, ApiServer.Json);
    }

    public ApiReply Handle(ApiRequest r)
    {
        if (r.Method == "GET" && r.Path.StartsWith("/Pillow/"))
            return r.Bearer != null && _tokens.ContainsKey(r.Bearer) ? Radio(r.Path["/Pillow/".Length..], r.Query) : new ApiReply(401, new { error = "invalid_token" });
        return (r.Method, r.Path) switch
        {
            ("POST", "/auth/token") => RadioToken(r),
            ("GET", "/api/paddle/v1/pricing-list") => ApiReply.Ok(_data.Pricing),
            ("POST", "/win/native/queryupdate") => Update(r.Read<UpdateArgs>(), false),
            ("POST", "/win/native/resellerqueryupdate") => Update(r.Read<UpdateArgs>(), true),
            ("GET", "/config/") => Config(r.Query["country"]),
            _ => null
        };
    }

    private ApiReply RadioToken(ApiRequest r)
    {
        var form = r.Form;
        if (form["grant_type"] != "password" || string.IsNullOrEmpty(form["client_id"]))
            return new ApiReply(400, new { error = "invalid_client" });
        var token = Guid.NewGuid().ToString("N");
        _tokens[token] = true;
        return ApiReply.Ok(new TokenResponse(token));
    }

    private ApiReply Radio(string path, System.Collections.Specialized.NameValueCollection query)
    {
        var page = int.TryParse(query["page"], out var p) ? p : 0;
        var size = int.TryParse(query["pageSize"], out var s) ? s : 10;
        List<T> Page<T>(IEnumerable<T> all) => all.Skip(page * size).Take(size).ToList();
        bool Is(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        if (path == "search")
        {
            IEnumerable<Station> found = _data.Stations;
            if (query["query"] is { } text)
                found = found.Where(st => st.Title.Contains(text, StringComparison.OrdinalIgnoreCase));
            if (query["country"] is { } country)
                found = found.Where(st => Is(st.Country, country));
            if (query["tag"] is { } tag)
                found = found.Where(st => st.Tags.Any(t => Is(t, tag)));
            return ApiReply.Ok(new CommonResponse(Page(found.Select(st => st.Item))));
        }

        var name = path.StartsWith("categories/") ? path["categories/".Length..] : path;
        if (name.EndsWith("/play"))
        {
            var station = _data.Stations.FirstOrDefault(st => st.Permalink == name[..^"/play".Length]);
            return station == null ? new ApiReply(404, new { reason = "no such station" }) : ApiReply.Ok(new StreamResponse(new RadioStream(station.Stream)));
        }
        if (path.StartsWith("categories/") && _data.Categories.TryGetValue(name, out var categories))
            return ApiReply.Ok(new RadiolineResponse(Page(categories)));

        var known = _data.Categories.Values.Any(list => list.Any(c => c.Permalink == name)) || _data.Stations.Any(st => st.Categories.Contains(name));
        if (!known)
            return new ApiReply(404, new { reason = "no such category" });
        var stations = _data.Stations.Where(st => st.Categories.Contains(name) || Is(st.Country, name));
        return ApiReply.Ok(new CommonResponse(Page(stations.Select(st => st.Item))));
    }

    private ApiReply Update(UpdateArgs args, bool reseller)
    {
        if (!Version.TryParse(args.AppVersion, out var current) || (reseller && string.IsNullOrEmpty(args.Reseller)))
            return new ApiReply(400, new { reason = reseller ? "app_version and reseller required" : "app_version required" });
        return ApiReply.Ok(Version.Parse(_data.Update.Version) > current ? _data.Update : new UpdateResponse(false, args.AppVersion, null, null));
    }

    private ApiReply Config(string country)
    {
        var config = (JsonObject)_data.Config["default"].DeepClone();
        if (country != null && _data.Config[country.ToUpperInvariant()] is JsonObject own)
        {
            foreach (var (key, value) in own)
                config[key] = value?.DeepClone();
        }
        config["country"] = country;
        return ApiReply.Ok(config.Deserialize<RemoteConfigResponse>());
    }
}
