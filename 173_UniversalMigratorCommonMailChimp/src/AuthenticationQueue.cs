using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime;
using System.Threading.Tasks;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using Framework.Connectivity;
using Framework.Text.Json;
using Framework.Threading;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp;

/// <summary>
/// Serves browser sign-in: builds the login link and turns the returned authorization code into an
/// API client.
/// </summary>
public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
    public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications)
    {
        this.Logger = Logger;
        // Copied to an immutable list so the apps used to match returning state cannot change
        // after construction.
        Apps = Applications.ToImmutableList();
    }

    protected ILogger Logger { get; }

    protected ImmutableList<Application> Apps { get; }

    /// <summary>
    /// The random request id of each login link handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, Application> Requests { get; } = new();

    public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
    {
        // The application key travels in the OAuth state so the callback can find which
        // application started the sign-in, with a random id of this sign-in.
        var Request = $"{Guid.NewGuid()}";
        Requests[Request] = Application;
        var State = AuthenticationQueueStateHelpers.ConvertToString(new AuthenticationQueueState { Key = Application.Key, Request = Request });

        var RedirectUri = new UriBuilder(HostUri).WithParameter("state", State).ToString();

        return AuthorizationUrl.ForApplication(Application, RedirectUri);
    }

    protected override async Task<ApiClient> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
    {
        ApiClient ret = null;

        var State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);

        // Yields null when the state does not parse or names no sign-in handed out here, no code
        // came back, or no known application has the key.
        if (State is not null && arg.Code is string Code && State.Request is string Request && Requests.TryRemove(Request, out _) && Apps.Where(x => x.Key == State.Key).FirstOrDefault() is Application By)
        {
            ret = await By.GetApiClientAsync(Code).DefaultAwait();
        }

        return ret;
    }
}
