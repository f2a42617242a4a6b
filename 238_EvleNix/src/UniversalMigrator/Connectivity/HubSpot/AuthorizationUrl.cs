/*
 * Builds the OAuth authorization address for an application. State objects are first serialized to
 * JSON, application settings are flattened into plain strings, and the last overload URL-encodes
 * scopes and state and joins them with the key and redirect address.
 */
using System.Net;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// https://developers.hubspot.com/docs/api/oauth/overview
/// </summary>
public static class AuthorizationUrl
{
    /// <summary>
    /// When no serializer is passed, the compact AuthorizationState serializer is used.
    /// </summary>
    public static string SerializeState(object State, ConfiguredJsonSerializer? StateSerializer = null) => (StateSerializer ?? Connectivity.HubSpot.ConfiguredJsonSerializers.AuthorizationState)
        .Serialize(State);

    public static string ForApplication(Application Application, object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        string StateEncoded = SerializeState(State, StateSerializer);
        return ForApplication(Application, StateEncoded);
    }

    /// <summary>
    /// Application may be null, because each field is read with null propagation. Only the first
    /// redirect address is used, and null scope lists pass through EmptyIfNull before JoinSpace.
    /// </summary>
    public static string ForApplication(Application Application, string? State = null) => ForApplication(
        Application?.Shard?.AuthorizationUri(),
        Application?.Key,
        Application?.RedirectUris.FirstOrDefault(),
        (Application?.Scopes_Required).EmptyIfNull().JoinSpace(),
        (Application?.Scopes_Optional).EmptyIfNull().JoinSpace(),
        State
    );

    public static string ForApplication(string? AuthorizationUri, string? Key, string? RedirectUri, string? Scopes_Required, string? Scopes_Optional, string? State = null)
    {
        string Work = __.a();

        // If the authorization address or the key is blank, the result stays the value from __.a()
        // rather than a partial address.
        if (AuthorizationUri.IsNotBlank() && 
            Key.IsNotBlank())
        {
            string Scopes_RequiredEncoded = WebUtility.UrlEncode(Scopes_Required);
            string Scopes_OptionalEncoded = WebUtility.UrlEncode(Scopes_Optional);
            string StateEncoded = WebUtility.UrlEncode(State);

            // The scopes and the state are URL-encoded, but the key and redirect address are
            // inserted as given.
            Work = $"{AuthorizationUri}{__.tt()}{__.tu()}{Key}{__.tv()}{__.tw()}{RedirectUri}{__.tx()}{__.ty()}{StateEncoded}{__.tz()}{__.ua()}{Scopes_RequiredEncoded}{__.ub()}{__.uc()}{Scopes_OptionalEncoded}";
        }

        return Work;
    }
}
