/*
 * Builds the browser link that starts the OAuth consent flow for an Application. A state object is
 * serialized to JSON first. The Application's shard authorization address, key, redirect address
 * and scopes joined via JoinComma then go to the string overload, which URL-encodes each value
 * into the query.
 */
using System.Net;

namespace UniversalMigrator.Connectivity.Zoho;

public static class AuthorizationUrl
{
    public static string SerializeState(object State, System.Text.Json.ConfiguredJsonSerializer? StateSerializer = default) =>
        (StateSerializer ?? ConfiguredJsonSerializers.AuthorizationState).Serialize(State);

    public static string ForApplication(Application Application, object State, System.Text.Json.ConfiguredJsonSerializer? StateSerializer = default)
    {
        string StateJson;

        StateJson = SerializeState(State, StateSerializer);

        return ForApplication(Application, StateJson);
    }

    public static string ForApplication(Application? Application, string? State = default)
    {
        string Scopes = Application?.Scopes.EmptyIfNull().JoinComma() ?? string.Empty;

        return ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUri, Scopes, State);
    }

    public static string ForApplication(string? AuthorizationUri, string? Key, string? RedirectUri, string? Scopes, string? State = default)
    {
        string ret = string.Empty;

        // Without an authorization address or key the result is the empty string. A null redirect,
        // scope or state encodes to null and leaves that query value empty, as in &state=&scope=.
        if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            string EncodedKey = WebUtility.UrlEncode(Key);
            string EncodedRedirectUri = WebUtility.UrlEncode(RedirectUri);
            string? EncodedState = WebUtility.UrlEncode(State);
            string? EncodedScopes = WebUtility.UrlEncode(Scopes);

            ret = $"{AuthorizationUri}?client_id={EncodedKey}&response_type=code&redirect_uri={EncodedRedirectUri}&state={EncodedState}&scope={EncodedScopes}";
        }

        return ret;
    }
}
