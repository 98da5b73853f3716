// Stand-in for the Microsoft identity platform (client-credentials token) and the Microsoft Store collections API,
// the in-app offers server and the tracking server. The Store answers unpaid (an empty collection) unless a test sets
// the products a user owns; the offers server has no offer; the tracking server records installs.
using System.Collections.Concurrent;
using Foundation.Api.MicrosoftStore;
using Foundation.AppApi;

namespace Foundation.Simulators.ApiServer;

public sealed class StoreRoutes
{
    private readonly ConcurrentDictionary<string, bool> _tokens = new();
    private readonly ConcurrentDictionary<string, StoreCollectionItem[]> _collections = new();
    private readonly ConcurrentDictionary<string, TrackInstallArgs> _installs = new();

    /// <summary>Sets the products the Store user owns (a test's own call; by default none).</summary>
    public void SetCollection(string storeUserId, params StoreCollectionItem[] items) => _collections[storeUserId] = items;

    public ApiReply Handle(ApiRequest r)
    {
        if (r.Method == "POST" && r.Path.EndsWith("/oauth2/v2.0/token"))
            return Token(r);
        return (r.Method, r.Path) switch
        {
            ("POST", "/v6.0/collections/query") => Collection(r),
            ("POST", "/wininappoffer/checkinappoffer_v2" or "/wininappoffer/checkSteamoffer" or "/wininappoffer/checkMSstoreoffer") =>
                ApiReply.Ok(new NotificationResponse(NotificationStatus.NotAvailable, null, NotificationType.Offer, NotificationTheme.System, ContentType.Image, null, null)),
            ("POST", "/win/track/launch") => Launch(r.Read<TrackLaunchArgs>()),
            ("POST", "/track/install") => Install(r.Read<TrackInstallArgs>()),
            _ => null
        };
    }

    private ApiReply Token(ApiRequest r)
    {
        var form = r.Form;
        // Checks only that a client id and secret are present, unlike the Microsoft identity
        // platform, which validates both and also requires a scope for client credentials.
        if (form["grant_type"] != "client_credentials" || string.IsNullOrEmpty(form["client_id"]) || string.IsNullOrEmpty(form["client_secret"]))
            return new ApiReply(400, new { error = "invalid_request" });
        var token = Guid.NewGuid().ToString("N");
        _tokens[token] = true;
        return ApiReply.Ok(new AuthResponse("Bearer", 3600, token));
    }

    private ApiReply Collection(ApiRequest r)
    {
        // Issued tokens never expire here, although the reply states 3600 seconds; the identity
        // platform's tokens do expire.
        if (r.Bearer == null || !_tokens.ContainsKey(r.Bearer))
            return new ApiReply(401, new { error = "invalid_token" });
        var query = r.Read<StoreCollectionParams>();
        var items = (query.Beneficiaries ?? []).SelectMany(b => _collections.TryGetValue(b.IdentityValue ?? "", out var owned) ? owned : [])
            .Where(i => query.ProductTypes == null || query.ProductTypes.Contains(i.ProductType)).ToList();
        return ApiReply.Ok(new StoreCollectionModel(items));
    }

    private ApiReply Launch(TrackLaunchArgs args)
    {
        if (string.IsNullOrEmpty(args.DeviceId))
            return new ApiReply(400, new TrackLaunchResponse((int)TrackInstallStatusCode.MissingParameter));
        return ApiReply.Ok(new TrackLaunchResponse((int)TrackInstallStatusCode.Success));
    }

    private ApiReply Install(TrackInstallArgs args)
    {
        if (string.IsNullOrEmpty(args.DeviceId) || string.IsNullOrEmpty(args.AppVersion))
            return ApiReply.Ok(new TrackInstallResponse(TrackInstallStatusCode.MissingParameter));
        var known = _installs.TryGetValue(args.DeviceId, out var before);
        _installs[args.DeviceId] = args;
        var status = !known ? TrackInstallStatusCode.Success
            : before.AppVersion != args.AppVersion ? TrackInstallStatusCode.UpdatedVersion
            : before.CountlyId != args.CountlyId ? TrackInstallStatusCode.UpdatedCountlyId
            : TrackInstallStatusCode.AlreadyUpdated;
        return ApiReply.Ok(new TrackInstallResponse(status));
    }
}
