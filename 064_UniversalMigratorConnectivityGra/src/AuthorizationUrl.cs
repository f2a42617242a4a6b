/*
 * Builds the authorization-code sign-in URL for an application on a shard, with an optional state
 * value. Object state is first serialized to a JSON string, using the given serializer or the
 * default one. The overloads then narrow down to the one that assembles the query parameters.
 */
using System.Collections.Immutable;
using Microsoft.Kiota.Abstractions.Authentication;

namespace UniversalMigrator.Connectivity.Graph;

public static class AuthorizationUrl
{
    public static string SerializeState(object State, System.Text.Json.ConfiguredJsonSerializer? StateSerializer = null) =>
       (StateSerializer ?? System.Text.Json.StaticJsonSerializer<ApiClientSerializer>.Instance).Serialize(State);

    public static string ForApplication(
        ApiClientApplication Application,
        Shard? Shard,
        object State,
        System.Text.Json.ConfiguredJsonSerializer? StateSerializer = null)
    {
        string r_state = SerializeState(State, StateSerializer);

        return ForApplication(Application, Shard, r_state);
    }

    public static string ForApplication(ApiClientApplication Application, Shard? Shard, string? State = null) =>
        ForApplication(Shard, Application?.Key, Application?.RedirectUri, Application?.Scopes, State);

    public static string ForApplication(
        Shard? Shard,
        string? Key,
        string? RedirectUri,
        ImmutableArray<string>?  Scopes,
        string? State = null)
    {
        string uri = "";

        // Returns an empty string rather than a URL when the shard, client key or redirect URI is
        // missing.
        if ((Shard != null) && Key.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            // Scopes are joined with spaces; null scopes give an empty scope, e.g. ["a","b"]
            // becomes "a b".
            string scope = Scopes.EmptyIfNull().JoinSpace();

            uri = Shard.AuthHost.AbsoluteUri("oauth2/v2.0/authorize",
                [
                    ("response_type", "code"),
                    ("client_id", Key ?? ""),
                    ("scope", scope ?? ""),
                    ("redirect_uri", RedirectUri ?? ""),
                    ("state", State ?? "")
                ]);
        }

        return uri;
    }
}
