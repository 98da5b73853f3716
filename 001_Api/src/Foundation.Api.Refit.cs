/*
 * Implements eleven HTTP client interfaces by handing each call to Refit's IRequestBuilder. Each
 * method packs its parameters into an object array in declaration order. It then asks the builder
 * for the request function registered under the method's name and a matching parameter-type array,
 * runs that function against the class's HttpClient, casts the result to the interface's task type
 * and awaits it. Per-instance state is only the client and builder given to the constructor, and
 * per-class state is only the static readonly type arrays; none of it changes after construction,
 * so an instance needs nothing but construction before use.
 */
namespace Refit.Implementation {
    /// <summary>
    /// Holds every implementation class as a nested type. ExcludeFromCodeCoverage keeps these
    /// members out of coverage reports, DebuggerNonUserCode lets the debugger step over them as
    /// non-user code, and EditorBrowsable(Never) hides the class from IntelliSense; these three
    /// framework attributes affect tooling only, not what the calls send or return.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [Foundation.ApiRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class Generated {
        /// <summary>
        /// Initialize has an empty body; its effect comes from its attributes. As a module
        /// initializer it runs once when the module loads, before other code in the module is used.
        /// The DynamicDependency on it tells the .NET trimmer to keep all members of Generated,
        /// including the nested classes, because Refit reaches those classes through reflection
        /// rather than through a direct reference. Without it a trimmed build could strip the
        /// implementations, and Refit would then fail to find them at runtime.
        /// </summary>
        [global::System.Runtime.CompilerServices.ModuleInitializerAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(global::Refit.Implementation.Generated))]
        public static void Initialize()
        {
        }

        /// <summary>
        /// Implements IGDApi with two calls. The class name is the interface's full name with the
        /// dots removed, so Foundation.Api.Account.Abstractions.Apis.IGDApi becomes
        /// FoundationApiAccountAbstractionsApisIGDApi. Refit uses this name to find the
        /// implementation for an interface by reflection, so moving or renaming the interface
        /// without updating this name leaves Refit unable to locate it. Every nested class below
        /// follows the same naming.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationApiAccountAbstractionsApisIGDApi : global::Foundation.Api.Account.Abstractions.Apis.IGDApi {
            /// <summary>
            /// Refit's builder that holds the HTTP description declared on IGDApi. It is read on
            /// every call and never replaced after construction.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores the client and builder exactly as given, with no null checks. A null builder
            /// only surfaces as a NullReferenceException on the first method call, and a null
            /// client is passed straight into Refit's request function.
            /// </summary>
            public FoundationApiAccountAbstractionsApisIGDApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.Api.Account.Models.ApiResponses.ProductsResponse>> GetProductsAsync(string? country, string? promoCode, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // The values go in the exact order of the parameters (country, promoCode,
                // cancellationToken), because Refit matches array positions to interface
                // parameters. Either string may be null; it is stored as a null entry and Refit
                // decides how to treat it. The token is in the array too: Refit recognises a
                // CancellationToken parameter and uses it to cancel the HTTP call instead of
                // sending it as data.
                object?[] argValues = new object?[] { country, promoCode, cancellationToken,  };
                // Plain alias for the same array; the request function receives this reference,
                // not a copy.
                var ______arguments = argValues;
                // Fetches Refit's request function for GetProductsAsync. The name alone is
                // ambiguous when an interface overloads a method, so the type array narrows the
                // choice to the overload with parameters (string, string, CancellationToken).
                // string? appears as typeof(string) because nullable reference annotations are not
                // separate runtime types. Renaming the interface method without changing this
                // string makes the lookup fail when the method is called, not at build time.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetProductsAsync", ______typeParameters);
                // Invoking the function with the client and arguments starts the HTTP request and
                // returns it typed as object. The cast must name exactly the interface's return
                // type: Task<T> is a class and is not covariant, so a task of any other result
                // type throws InvalidCastException here. The ! only silences the nullable warning;
                // if the function ever returned null, the await below would throw
                // NullReferenceException.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.Api.Account.Models.ApiResponses.ProductsResponse>>)(______func(Client, ______arguments)!);
                // ConfigureAwait(false) lets the continuation run on a thread-pool thread instead
                // of resuming on the caller's synchronization context, so a UI thread that blocks
                // on this call does not deadlock against it. Because the result type is
                // IApiResponse, Refit reports a non-success status inside the returned response
                // rather than throwing, so callers must inspect it to tell success from failure.
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.Api.Account.Models.ApiResponses.SubscriptionResponse>> GetSubscriptionAsync(global::Foundation.Api.Account.Models.ApiArgs.SubscriptionRequest request, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Here a single SubscriptionRequest object travels as is, followed by the token.
                // How its members become parts of the request is decided by Refit from the
                // attributes on the interface, not by this method.
                object?[] argValues = new object?[] { request, cancellationToken,  };
                var ______arguments = argValues;
                // Uses ______typeParameters0, the array paired with this method. Suffixes start
                // with the unsuffixed array for a class's first method and then count 0, 1, 2 for
                // the methods after it.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetSubscriptionAsync", ______typeParameters0);
                // The cast names SubscriptionResponse. If the interface's return type changes,
                // this type argument must change with it, or the call fails with
                // InvalidCastException.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.Api.Account.Models.ApiResponses.SubscriptionResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Parameter types for GetProductsAsync, in declaration order. They are static
            /// readonly, so every instance shares one array per method and nothing is allocated for
            /// them per call; they are never written after type initialization. Adding, removing or
            /// reordering a parameter on the interface method requires the same change here and in
            /// the method's argValues array.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken), };
            /// <summary>
            /// Parameter types for GetSubscriptionAsync: (SubscriptionRequest, CancellationToken).
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Foundation.Api.Account.Models.ApiArgs.SubscriptionRequest), typeof(global::System.Threading.CancellationToken), };
        }
        /// <summary>
        /// Implements ILoginApi. All seven methods take one args object plus a CancellationToken,
        /// so they differ only in the lookup name, the paired type array and the response type in
        /// the cast.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationAccountApiILoginApi : global::Foundation.AccountApi.ILoginApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationAccountApiILoginApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.LoginResponse>> LoginAsync(global::Foundation.AccountApi.LoginArgs user, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // The parameter is named user rather than args, but only its position matters
                // here. The array holds the LoginArgs object followed by the caller's token.
                object?[] argValues = new object?[] { user, cancellationToken,  };
                var ______arguments = argValues;
                // Looks up LoginAsync with this class's unsuffixed ______typeParameters. Each
                // nested class declares its own set of arrays, so this field is unrelated to the
                // fields of the same name in the other classes.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LoginAsync", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.LoginResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.RegisterKeyResponse>> RegisterKeyAsync(global::Foundation.AccountApi.RegisterKeyArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Same two-element shape: the RegisterKeyArgs object, then the token.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                // RegisterKeyAsync pairs with ______typeParameters0, UnregisterKeyAsync with 1,
                // SignUpAsync with 2, ResendEmailAsync with 3, ResetPasswordAsync with 4 and
                // GetEmailInfoAsync with 5. Keep this pairing intact when methods are added,
                // removed or moved.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("RegisterKeyAsync", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.RegisterKeyResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.UnregisterKeyResponse>> UnregisterKeyAsync(global::Foundation.AccountApi.UnregisterKeyArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // A cancelled token ends the awaited task with an OperationCanceledException
                // rather than a response object, even though the return type is IApiResponse.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UnregisterKeyAsync", ______typeParameters1);
                // The result type here is UnregisterKeyResponse, distinct from RegisterKeyResponse
                // above; the two casts must not be swapped.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.UnregisterKeyResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.SignUpResponse>> SignUpAsync(global::Foundation.AccountApi.SignUpArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the SignUpArgs object and token for the call below.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                // The lookup name must be exactly SignUpAsync. A misspelling compiles fine and
                // only fails when the method is called.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SignUpAsync", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.SignUpResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.ResendEmailResponse>> ResendEmailAsync(global::Foundation.AccountApi.ResendEmailArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the ResendEmailArgs object and token. Each call builds a fresh array, so
                // concurrent calls on one instance do not share argument storage.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ResendEmailAsync", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.ResendEmailResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.ResetPasswordResponse>> ResetPasswordAsync(global::Foundation.AccountApi.ResetPasswordArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the ResetPasswordArgs object and token in parameter order.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ResetPasswordAsync", ______typeParameters4);
                // Casts to the task type the interface declares for ResetPasswordAsync,
                // Task<IApiResponse<ResetPasswordResponse>>.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.ResetPasswordResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.EmailInfoResponse>> GetEmailInfoAsync(global::Foundation.AccountApi.EmailInfoArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the EmailInfoArgs object and token, the last method of this class.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                // Uses ______typeParameters5, the highest suffix in this class, because
                // GetEmailInfoAsync is its seventh method.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEmailInfoAsync", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.EmailInfoResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// One array per method of this class, in method order. Each lists the args type and
            /// then CancellationToken, matching the two-element argValues arrays above.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.AccountApi.LoginArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Foundation.AccountApi.RegisterKeyArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::Foundation.AccountApi.UnregisterKeyArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::Foundation.AccountApi.SignUpArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::Foundation.AccountApi.ResendEmailArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(global::Foundation.AccountApi.ResetPasswordArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(global::Foundation.AccountApi.EmailInfoArgs), typeof(global::System.Threading.CancellationToken), };
        }
        /// <summary>
        /// Implements IUserApi with four methods of the same shape, one args object plus a token.
        /// It shares the builder pattern with the other classes but none of their instances or
        /// state.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationAccountApiIUserApi : global::Foundation.AccountApi.IUserApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationAccountApiIUserApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.TokenResponse>> FetchAccessTokenAsync(global::Foundation.AccountApi.TokenArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // The TokenArgs object and token are passed through unchanged. Nothing here caches
                // a fetched token, so every call invokes the request function again and issues a
                // new request.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchAccessTokenAsync", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.TokenResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.UserInfoResponse>> FetchUserInfoAsync(global::Foundation.AccountApi.UserInfoArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the UserInfoArgs object and token for FetchUserInfoAsync.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                // Paired with ______typeParameters0, which holds (UserInfoArgs,
                // CancellationToken).
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchUserInfoAsync", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.UserInfoResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.SocialAuthResponse>> SocialAuthAsync(global::Foundation.AccountApi.SocialAuthArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the SocialAuthArgs object and token for SocialAuthAsync.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SocialAuthAsync", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.SocialAuthResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AccountApi.LogoutResponse>> LogoutAsync(global::Foundation.AccountApi.LogoutArgs args, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
                // Packs the LogoutArgs object and token for LogoutAsync, the last method of this
                // class.
                object?[] argValues = new object?[] { args, cancellationToken,  };
                var ______arguments = argValues;
                // Paired with ______typeParameters2, the fourth array here.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LogoutAsync", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AccountApi.LogoutResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Four arrays for the four methods above: TokenArgs, UserInfoArgs, SocialAuthArgs and
            /// LogoutArgs, each followed by CancellationToken.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.AccountApi.TokenArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Foundation.AccountApi.UserInfoArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::Foundation.AccountApi.SocialAuthArgs), typeof(global::System.Threading.CancellationToken), };
            private static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::Foundation.AccountApi.LogoutArgs), typeof(global::System.Threading.CancellationToken), };
        }
        /// <summary>
        /// Implements INotificationApi. Its three methods take only a NotificationArgs object and
        /// no CancellationToken, so a started request runs until it completes or hits the
        /// HttpClient's own timeout; callers cannot cancel it through these methods.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationAppApiINotificationApi : global::Foundation.AppApi.INotificationApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationAppApiINotificationApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.NotificationResponse>> FetchNotifications(global::Foundation.AppApi.NotificationArgs args) {
                // One-element array: args is the only parameter, matching the single entry in the
                // type array.
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                // FetchNotifications, FetchSteamNotifications and FetchMicrosoftNotifications
                // share both argument and result types, so only this name string tells Refit which
                // endpoint description to use. A body copied from another method without updating
                // the string would send that other method's request.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchNotifications", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.NotificationResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.NotificationResponse>> FetchSteamNotifications(global::Foundation.AppApi.NotificationArgs args) {
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                // Looks up FetchSteamNotifications with ______typeParameters0.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchSteamNotifications", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.NotificationResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.NotificationResponse>> FetchMicrosoftNotifications(global::Foundation.AppApi.NotificationArgs args) {
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                // Looks up FetchMicrosoftNotifications with ______typeParameters1.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchMicrosoftNotifications", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.NotificationResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Three arrays with identical contents, one per method. They are separate fields so
            /// each method keeps its own paired entry; since Refit matches on name plus types, the
            /// equal contents do not make the lookups collide.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.AppApi.NotificationArgs), };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Foundation.AppApi.NotificationArgs), };
            private static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::Foundation.AppApi.NotificationArgs), };
        }
        /// <summary>
        /// Implements IRemoteConfig with a single call whose only input is an optional country
        /// code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationApiIRemoteConfig : global::Foundation.Api.IRemoteConfig {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationApiIRemoteConfig(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.RemoteConfigResponse>> GetRemoteProperties(string? countryCode) {
                // countryCode may be null; the null is stored in the array as is and handed to
                // Refit with no default substituted.
                object?[] argValues = new object?[] { countryCode,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetRemoteProperties", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.RemoteConfigResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Single entry typeof(string), matching the one string? parameter.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(string), };
        }
        /// <summary>
        /// Implements ITrackingApi. Both calls take one args object and no token, and each has its
        /// own response type, so the two casts differ.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationAppApiITrackingApi : global::Foundation.AppApi.ITrackingApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationAppApiITrackingApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.TrackLaunchResponse>> TrackLaunchAsync(global::Foundation.AppApi.TrackLaunchArgs args) {
                // Packs the TrackLaunchArgs object alone.
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("TrackLaunchAsync", ______typeParameters);
                // Casts to Task<IApiResponse<TrackLaunchResponse>>, the type TrackLaunchAsync
                // declares.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.TrackLaunchResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.TrackInstallResponse>> TrackInstallAsync(global::Foundation.AppApi.TrackInstallArgs args) {
                // Packs the TrackInstallArgs object alone.
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("TrackInstallAsync", ______typeParameters0);
                // Casts to Task<IApiResponse<TrackInstallResponse>>; using the launch response
                // type here would throw InvalidCastException.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.TrackInstallResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// (TrackLaunchArgs) for TrackLaunchAsync, then (TrackInstallArgs) for
            /// TrackInstallAsync.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.AppApi.TrackLaunchArgs), };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Foundation.AppApi.TrackInstallArgs), };
        }
        /// <summary>
        /// Implements IUpdateApi with two methods that both take UpdateArgs and return
        /// UpdateResponse, so only the lookup name separates them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationAppApiIUpdateApi : global::Foundation.AppApi.IUpdateApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationAppApiIUpdateApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.UpdateResponse>> CheckUpdateAsync(global::Foundation.AppApi.UpdateArgs args) {
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                // Looks up CheckUpdateAsync.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CheckUpdateAsync", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.UpdateResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.AppApi.UpdateResponse>> CheckLicenseUpdateAsync(global::Foundation.AppApi.UpdateArgs args) {
                object?[] argValues = new object?[] { args,  };
                var ______arguments = argValues;
                // Looks up CheckLicenseUpdateAsync. With identical types on both methods, this
                // string is the only thing that selects the other endpoint.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CheckLicenseUpdateAsync", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.AppApi.UpdateResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Two arrays with the same single UpdateArgs entry, one paired with each method.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.AppApi.UpdateArgs), };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::Foundation.AppApi.UpdateArgs), };
        }
        /// <summary>
        /// Implements the Microsoft Store IAuthApi. Its one method returns the concrete
        /// ApiResponse&lt;T&gt; class rather than the IApiResponse&lt;T&gt; interface used
        /// elsewhere.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationApiMicrosoftStoreIAuthApi : global::Foundation.Api.MicrosoftStore.IAuthApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationApiMicrosoftStoreIAuthApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Foundation.Api.MicrosoftStore.AuthResponse>> GetToken(global::System.Collections.Generic.Dictionary<string, object> data, string? tenant_id) {
                // Worked example: GetToken(dict, null) gives argValues { dict, null } and looks up
                // GetToken with (Dictionary<string, object>, string). tenant_id may be null and is
                // passed through as a null entry.
                object?[] argValues = new object?[] { data, tenant_id,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetToken", ______typeParameters);
                // The cast names Task<ApiResponse<AuthResponse>>, not
                // Task<IApiResponse<AuthResponse>>. Because Task<T> is not covariant, switching to
                // the interface type here would throw InvalidCastException even though ApiResponse
                // implements IApiResponse.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Foundation.Api.MicrosoftStore.AuthResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Dictionary&lt;string, object&gt; then string, in the method's parameter order.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>), typeof(string), };
        }
        /// <summary>
        /// Implements ICollectionApi with one call. Its token parameter is a string, not a
        /// CancellationToken, so Refit treats it as ordinary request data and the caller has no way
        /// to cancel the call.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationApiMicrosoftStoreICollectionApi : global::Foundation.Api.MicrosoftStore.ICollectionApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationApiMicrosoftStoreICollectionApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.Api.MicrosoftStore.StoreCollectionModel>> GetStoreCollectionAsync(global::Foundation.Api.MicrosoftStore.StoreCollectionParams collectionParams, string? token) {
                // Example: GetStoreCollectionAsync(p, "abc") gives argValues { p, "abc" } with
                // types (StoreCollectionParams, string). A null token is stored as a null entry.
                object?[] argValues = new object?[] { collectionParams, token,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStoreCollectionAsync", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.Api.MicrosoftStore.StoreCollectionModel>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// StoreCollectionParams then string, matching collectionParams and token.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.Api.MicrosoftStore.StoreCollectionParams), typeof(string), };
        }
        /// <summary>
        /// Implements IRadioApi with thirteen calls. All except FetchStreamAsync take an int
        /// pageNo, and none takes a CancellationToken.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationRadioApiIRadioApi : global::Foundation.RadioApi.IRadioApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationRadioApiIRadioApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> SearchAsync(string query, int pageNo) {
                // pageNo is an int, so storing it in object?[] boxes it. For example,
                // SearchAsync("jazz", 2) yields argValues { "jazz", 2 } with types (string, int).
                // No range check is made on pageNo, so zero or negative values reach Refit
                // unchanged.
                object?[] argValues = new object?[] { query, pageNo,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SearchAsync", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchPopularAsync(int pageNo) {
                // Single entry holding only the boxed page number.
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchPopularAsync", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchLocalAsync(string countryCode, int pageNo) {
                // countryCode is declared non-nullable, but nothing here enforces that; a null
                // reaching this point is passed on like any other value.
                object?[] argValues = new object?[] { countryCode, pageNo,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchLocalAsync", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>> FetchCountriesAsync(int pageNo) {
                // Packs only the page number for FetchCountriesAsync.
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchCountriesAsync", ______typeParameters2);
                // FetchCountriesAsync, FetchMoodsAsync, FetchMusicGenreAsync and FetchTopicsAsync
                // return RadiolineResponse rather than CommonResponse, so their casts differ from
                // the other paged calls.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>> FetchMoodsAsync(int pageNo) {
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                // Looks up FetchMoodsAsync with ______typeParameters3.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchMoodsAsync", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>> FetchMusicGenreAsync(int pageNo) {
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                // Looks up FetchMusicGenreAsync with ______typeParameters4.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchMusicGenreAsync", ______typeParameters4);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>> FetchTopicsAsync(int pageNo) {
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                // Looks up FetchTopicsAsync with ______typeParameters5, the last of the
                // RadiolineResponse calls.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchTopicsAsync", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.RadiolineResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchShowsOnAirAsync(int pageNo) {
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                // Back to CommonResponse: FetchShowsOnAirAsync pairs with ______typeParameters6.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchShowsOnAirAsync", ______typeParameters6);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchSpecialSelectionAsync(int pageNo) {
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                // FetchSpecialSelectionAsync pairs with ______typeParameters7.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchSpecialSelectionAsync", ______typeParameters7);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchSpotlightAsync(int pageNo) {
                object?[] argValues = new object?[] { pageNo,  };
                var ______arguments = argValues;
                // FetchSpotlightAsync pairs with ______typeParameters8.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchSpotlightAsync", ______typeParameters8);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.StreamResponse>> FetchStreamAsync(string permalink) {
                // The only radio call without a page number. Both this array and
                // ______typeParameters9 hold just the permalink string.
                object?[] argValues = new object?[] { permalink,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchStreamAsync", ______typeParameters9);
                // Casts to StreamResponse, a result type used by no other method in this class.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.StreamResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchStationsAsync(string permalink, int pageNo) {
                // Array order is permalink then the boxed page number, matching (string, int) in
                // ______typeParameters10.
                object?[] argValues = new object?[] { permalink, pageNo,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchStationsAsync", ______typeParameters10);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>> FetchTagsRadioAsync(string tag, int pageNo) {
                // Array order is tag then the boxed page number, matching (string, int) in
                // ______typeParameters11.
                object?[] argValues = new object?[] { tag, pageNo,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FetchTagsRadioAsync", ______typeParameters11);
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.CommonResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Arrays follow method order. The unsuffixed one and 1, 10 and 11 are (string, int)
            /// for the search, local, stations and tags calls; 0 and 2 to 8 are (int) for the
            /// page-only calls; 9 is (string) for FetchStreamAsync.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(string), typeof(int), };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(string), typeof(int), };
            private static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[] { typeof(int), };
            private static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[] { typeof(string), };
            private static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[] { typeof(string), typeof(int), };
            private static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[] { typeof(string), typeof(int), };
        }
        /// <summary>
        /// Implements IRadioAuthApi with one call. It returns the TokenResponse from the
        /// Foundation.RadioApi namespace, a different type from the TokenResponse that IUserApi
        /// returns.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [Foundation.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FoundationRadioApiIRadioAuthApi : global::Foundation.RadioApi.IRadioAuthApi {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public FoundationRadioApiIRadioAuthApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<Refit.IApiResponse<global::Foundation.RadioApi.TokenResponse>> GetTokenAsync(global::Foundation.RadioApi.TokenArgs formContent) {
                // The parameter is named formContent, but nothing here formats it. The object goes
                // into the array as is, and Refit applies whatever the interface attributes
                // declare.
                object?[] argValues = new object?[] { formContent,  };
                var ______arguments = argValues;
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTokenAsync", ______typeParameters);
                // The cast uses the fully qualified Foundation.RadioApi.TokenResponse; the two
                // TokenResponse types are unrelated, so confusing them makes the cast throw.
                var ______task = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Foundation.RadioApi.TokenResponse>>)(______func(Client, ______arguments)!);
                return await ______task.ConfigureAwait(false);
            }
            /// <summary>
            /// Single entry for the TokenArgs parameter; there is no CancellationToken.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Foundation.RadioApi.TokenArgs), };
        }
    }
}
