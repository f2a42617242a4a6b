/*
 * Builds the sign-in link for an application. A state object is first serialized to JSON text. The
 * authorization address, client key, first redirect URI and state are then URL-encoded into a
 * query string. Each overload funnels into the four-string one.
 */
using System.Net;

namespace UniversalMigrator.Connectivity.RocketMatter;

public static class AuthorizationUrl
{
    /// <summary>The link given when there is nothing to sign in to.</summary>
    private const string DefaultString = "";

    public static string SerializeState(object? State, ConfiguredJsonSerializer? StateSerializer = null)
        => (StateSerializer ?? ConfiguredJsonSerializers.AuthorizationState).Serialize(State);

    public static string ForApplication(Application? Application, object? State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        var serializedState = SerializeState(State, StateSerializer);
        return ForApplication(Application, serializedState);
    }

    /// <summary>
    /// A null application or shard yields a null address, and so the empty link.
    /// </summary>
    public static string ForApplication(Application? Application, string? State = null)
        => ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUris.FirstOrDefault(), State);

    public static string ForApplication(string? AuthorizationUri, string? Key, string? RedirectUri, string? State = null)
    {
        string? ret = DefaultString;
        // Without both an address and a key there is nothing to sign in to, so the empty string is
        // returned. A null redirect URI or state encodes to nothing, giving redirect_uri=&state=.
        if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            string? encodedKey = WebUtility.UrlEncode(Key);
            string? encodedRedirectUri = WebUtility.UrlEncode(RedirectUri);
            string? encodedState = WebUtility.UrlEncode(State);
            ret = $"{AuthorizationUri}?client_id={encodedKey}&redirect_uri={encodedRedirectUri}&state={encodedState}";
        }
        return ret;
    }
}
