using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph;

/// <summary>
/// Runs the local callback host for browser login and turns an accepted authorization code into an
/// ApiClient for the configured shard.
/// </summary>
public class AuthenticationQueue(IEnumerable<ApiClientApplication> Applications) : AuthenticationQueueBase<ApiClientApplication, ApiClient>
{
    required public Shard Shard { get; init; }

    protected ImmutableList<ApiClientApplication> Apps { get; } = Applications.ToImmutableList();

    /// <summary>
    /// The random request id of each login URL handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, ApiClientApplication> Requests { get; } = new();
    #region Request
    /// <summary>
    /// The application key is carried through the redirect as serialized state so the callback can
    /// find which application started the login, with a random id of this login.
    /// </summary>
    override public async Task<string> RequestLoginUriAsync(ApiClientApplication Application, string HostUri)
    {
        var Request = $"{Guid.NewGuid()}";
        Requests[Request] = Application;
        var State = AuthenticationQueueStateHelpers.ConvertToString(new()
        {
            Key = Application.Key,
            Request = Request
        });

        var client_redirect_uri = new UriBuilder(HostUri)
            .WithParameter ("ApiClient_AuthenticationQueue_State", State)
            .ToString();

        return AuthorizationUrl.ForApplication(Application, Shard, client_redirect_uri);
    }

    #endregion
    #region Accept

    protected override Task ProcessErrorAsync(AuthAcceptanceEventArgs args, Exception ex)
    {
        return base.ProcessErrorAsync(args, ex);
    }

    protected override async Task<ApiClient> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
    {
        ApiClient? ApiClient = null;

        // Only state that names a known application and a login handed out here, and arrives with
        // a code, produces a client; anything else yields null.
        var State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);
        if (State is not null && arg.Code is not null && State.Request is { } Request && Requests.TryRemove(Request, out _))
        {
            // Matches on Key alone, so the first registered application with that key wins when
            // several share it.
            var myapp = Apps.Where(x => x.Key == State.Key).FirstOrDefault();
            if (myapp is not null)
            {
                ApiClient = await ApiClient.FromCodeAsync(Shard, myapp, arg.Code);
            }
        }
        return ApiClient;
    }
    #endregion
}

public record AuthenticationQueueState : DisplayRecord
{
    public string? Key { get; init; }
    public string? Request { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Key);
    }
}

/// <summary>
/// JSON round-trip for the state value embedded in the redirect query parameter.
/// </summary>
public static class AuthenticationQueueStateHelpers
{
    public static string ConvertToString(AuthenticationQueueState State) => ConfiguredJsonSerializers.NamedEnums.Serialize<AuthenticationQueueState>(State);
    /// <summary>
    /// The null-forgiving result assumes the payload deserializes to an object.
    /// </summary>
    public static AuthenticationQueueState ConvertFromString(string State) => ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State)!;

}
