/*
 * Builds the OAuth authorize URL for an application, and defines the state and login-request
 * records used during an OAuth login. The ForApplication overloads narrow step by step. An object
 * state is first turned into JSON text, and an Application is reduced to its shard's authorize
 * URI, its key and its first redirect URI. The final overload encodes these into the query string.
 * OAuthState subclasses produce the state text either from a raw string or by serializing an
 * object with the same default serializer.
 */
using System.Web;
using System.Net;
using System.Net.Http;
using System.Collections.Immutable;
using System.Text.Json;

namespace CYNOVIA.FenviRex.Authentication.OAuth;


/// <summary>
/// Describes an FenviRex OAuth API permission request. Typically emulates clicking on a Green ACCEPT button in FenviRex.
/// Typically represents https://go.fenvirex.com/api/oauth/authorize?response_type=code&scope=all&client_id=YOUR_CLIENT_ID&redirect_uri=https%3A%2F%2Fwww.contoso.com%2Foauth%2Fcallback&state=thisIsSomeArbitraryData
/// where YOUR_CLIENT_ID is your API ID (key) and redirect_uri is an API URL callback.
/// </summary>
public static class AuthorizationUrl
{
    public static string SerializeState(object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        // Falls back to the shared API client serializer when none is passed, so the JSON matches
        // what OAuthStateObject produces by default.
        StateSerializer ??= ApiClientSerializer.Instance;
        return StateSerializer.Serialize<object>(State);
    }

    public static string ForApplication(Application Application, object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        string stateString = SerializeState(State, StateSerializer);
        return ForApplication(Application, stateString);
    }

    public static string ForApplication(Application Application, string? State = null)
    {
        // The null-conditional chain gives a null URI or key when Application or its Shard is
        // null, so the final overload returns an empty string instead of throwing; an empty
        // redirect list gives the FirstOrDefault default.
        return ForApplication(
            Application?.Shard?.OAuthAuthorizationUri,
            Application?.Key,
            Application?.RedirectUris.FirstOrDefault(),
            State);
    }

    public static string ForApplication(
        string? AuthorizationUri,
        string? Key,
        string? RedirectUri,
        string? State = null)
    {
        string ret = "";
        // Both the authorize URI and the key are required; without either, no partial URL is built
        // and the empty string is returned.
        if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            // WebUtility.UrlEncode returns null for null input, so a missing redirect URI or state
            // renders as an empty parameter value; a key of "a b" becomes "a+b".
            string key = WebUtility.UrlEncode(Key);
            string redirectUri = WebUtility.UrlEncode(RedirectUri);
            string state = WebUtility.UrlEncode(State);

            // The authorize URI is inserted unencoded and '?' is appended directly, so it must not
            // already carry a query string.
            ret = $"{AuthorizationUri}" +
                $"?response_type=code&scope=all&client_id={key}&redirect_uri={redirectUri}&state={state}";
        }
        return ret;
    }
}

public abstract record OAuthState : DisplayRecord
{
    public abstract string ConvertToString();

    public override string ToString() => this.ConvertToString();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ConvertToString());
    }

    public static OAuthStateString Create(string? State) => new OAuthStateString { State = State };

    public static OAuthStateObject Crete(object? State, ConfiguredJsonSerializer? Serializer = null) => new OAuthStateObject
    {
        State = State,
        Serializer = Serializer
    };
}

public record OAuthStateString : OAuthState
{
    public string? State { get; init => field = value; }

    public override string ConvertToString() => State.Coalesce();
}

public record OAuthStateObject : OAuthState
{
    public object? State { get; init => field = value; }

    public ConfiguredJsonSerializer? Serializer { get; init => field = value; }

    /// <summary>
    /// Serializes on every call rather than caching, so the text reflects the State object as it is
    /// when ToString or the debugger display asks for it.
    /// </summary>
    public override string ConvertToString()
    {
        ConfiguredJsonSerializer Serializer = this.Serializer ?? ApiClientSerializer.Instance;
        return Serializer.Serialize<object>(this.State);
    }
}

public record FenviRexInstallation : DisplayRecord
{
    public long Id { get; init => field = value; }

    public string Description { get; init => field = value; } = "";

    public string OrgKey { get; init => field = value; } = "";

    public string User { get; init => field = value; } = "";

    public string Role { get; init => field = value; } = "";

    public override DisplayBuilder
        GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(this.Id)
            .Id.Add(this.OrgKey)
            .Data.Add(this.Description)
            .Postfix.Add(this.User)
            .Postfix.Add(this.Role);
}

public record OAuthLoginRequest : DisplayRecord
{
    public ImmutableArray<Application> Applications { get; init => field = value; } = ImmutableArray<Application>.Empty;

    public string UserName { get; init => field = value; } = "";

    public string Password { get; init => field = value; } = "";

    public CancellationToken Token { get; init => field = value; } = CancellationToken.None;

    public OAuthState? State { get; init => field = value; }

    public Func<ImmutableArray<FenviRexInstallation>, Task<FenviRexInstallation?>>? SelectInstallation { get; init => field = value; }

    /// <summary>
    /// Only UserName is added, which keeps Password out of debugger output.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.UserName);
    }
}
