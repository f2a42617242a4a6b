using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.RocketMatter;

#nullable enable

namespace UniversalMigrator.Common.RocketMatter;

/// <summary>
/// Sign-in queue for the configured applications; a completed sign-in yields an ApiClient, or null
/// when any part of the callback cannot be matched.
/// </summary>
public class AuthenticationQueue
    : AuthenticationQueueBase<Connectivity.RocketMatter.Application, ApiClient>
{
    public AuthenticationQueue(
        ILogger Logger,
        IEnumerable<Connectivity.RocketMatter.Application> Applications)
    {
        this.Logger = Logger;
        Apps = Applications.ToImmutableList();
    }

    /// <summary>
    /// Hides the base Logger, so base-class code does not see the instance passed to this
    /// constructor.
    /// </summary>
    protected new ILogger Logger { get; }

    protected ImmutableList<Connectivity.RocketMatter.Application> Apps { get; }

    /// <summary>
    /// The random request id of each sign-in handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, Connectivity.RocketMatter.Application> Requests { get; } = new();

    public override async Task<string> RequestLoginUriAsync(
        Connectivity.RocketMatter.Application Application,
        string HostUri)
    {
        // The state records where to send the user back and which application started the sign-in,
        // so the callback can be routed to that application, and a random id of this sign-in.
        var Req = new AuthenticationQueueState
        {
            Redirect_To = HostUri,
            Key = Application.Key,
            Request = $"{Guid.NewGuid()}",
        };
        Requests[Req.Request] = Application;

        var Auth = AuthorizationUrl.ForApplication(Application, Req, null);

        return Auth;
    }

    protected override async Task<ApiClient> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
    {
        ApiClient? Value = default;

        // A state that fails to parse or names no sign-in handed out here gives null and ends
        // processing without a client.
        var State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);

        if (State != default && State.Request is { } Request && Requests.TryRemove(Request, out _))
        {
            var Code = arg.Code;

            if (Code != default)
            {
                // Only the first "state" query value is passed on; the parsed State is used only
                // to check the sign-in and find the application.
                var AuthState = arg.QueryValues["state"].FirstOrDefault();
                if (AuthState != default)
                {
                    // Matched by Key; with duplicate keys the first application in the list wins.
                    var Product = Apps.Where(x => x.Key == State.Key)
                        .FirstOrDefault();
                    if (Product != default)
                    {
                        Value = await AuthorizationEndpoint.GetApiClientAsync(Product, Code, AuthState).DefaultAwait();
                    }
                }
            }
        }

        return Value;
    }
}
