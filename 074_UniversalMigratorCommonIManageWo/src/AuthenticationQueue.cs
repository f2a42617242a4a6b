using System.Collections.Concurrent;
using System.Text.Json;

using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;

using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork;

/// <summary>
/// The apps are copied into an immutable list once, so later changes to the passed sequence are not
/// seen by ProcessRequestAsync.
/// </summary>
public class AuthenticationQueue(IEnumerable<ApiClientApplication> Applications)
    : AuthenticationQueueBase<ApiClientApplication, ApiClient>
{
    public required Shard Shard { get; init; }
    protected ImmutableList<ApiClientApplication> Apps { get; } = Applications.ToImmutableList();

    /// <summary>
    /// The random request id of each login URL handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, ApiClientApplication> Requests { get; } = new();

    public override async Task<string> RequestLoginUriAsync(ApiClientApplication Application, string HostUri)
    {
        var Request = $"{Guid.NewGuid()}";
        Requests[Request] = Application;
        var StateString = AuthenticationQueueStateHelpers.ConvertToString
        (
            new AuthenticationQueueState()
            {
                Key = Application.Key,
                Scope = Application.Scope,
                Request = Request,
            }
        );

        // The app's key and scope ride as JSON in a query parameter, so the returned code can be
        // matched back to the app that asked for it, with a random id of this login.
        var RedirectUri = new UriBuilder(HostUri).WithParameter(a.bn.nz(), StateString).ToString();
        return AuthorizationUrl.ForApplication(Application, Shard, RedirectUri);
    }

    protected override Task ProcessErrorAsync(AuthAcceptanceEventArgs args, Exception ex) => base.ProcessErrorAsync(args, ex);

    /// <summary>
    /// Yields null, and exchanges nothing, when the state is missing or unparsable to an object or
    /// names no login handed out here, the code is absent, or no listed app matches.
    /// </summary>
    protected override async Task<ApiClient?> ProcessRequestAsync
    (
        AuthAcceptanceEventArgs arg
    )
    {
        ApiClient? Result = null;
        var State = AuthenticationQueueStateHelpers.ConvertFromString
            ( arg.State );

        if(State is not null && State.Request is { } Request && Requests.TryRemove(Request, out _))
        {
            if(arg.Code is not null)
            {
                // Both key and scope must match; if several apps match, the first in list order is
                // used.
                var AppMaybe = Apps.Where(x => x.Key == State.Key && x.Scope == State.Scope).FirstOrDefault();
                if(AppMaybe is not null)
                {
                    Result = await ApiClient.FromCodeAsync(Shard, AppMaybe, arg.Code).DefaultAwait();
                }
            }
        }

        return Result;
    }
}

public record AuthenticationQueueState : DisplayRecord
{
    public string Key { get; init; }
    public ApiClientApplicationScope? Scope { get; init; }
    public string Request { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Key);
}

public static class AuthenticationQueueStateHelpers
{
    public static string ConvertToString(AuthenticationQueueState State)
        => ConfiguredJsonSerializers.NamedEnums.Serialize<AuthenticationQueueState>(State);

    /// <summary>
    /// The null-forgiving operator only silences the compiler; a state of "null" still gives null,
    /// which callers must check.
    /// </summary>
    public static AuthenticationQueueState ConvertFromString(string State)
        => ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State)!;
}
