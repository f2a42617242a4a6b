using System.Text.Json;

namespace UniversalMigrator.Connectivity.MailChimp;

public static class AuthorizationUrl
{
    /// <summary>
    /// Without an explicit serializer, the default configured JSON serializer is used.
    /// </summary>
    public static string SerializeState(object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        var ret = (StateSerializer ?? ConfiguredJsonSerializers.Default).Serialize(State);
        return ret;
    }

    /// <summary>
    /// Lets an arbitrary object travel as the OAuth state by serializing it to JSON first.
    /// </summary>
    public static string ForApplication(Application Application, object State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        var StateJson = SerializeState(State, StateSerializer);
        return ForApplication(Application, StateJson);
    }

    /// <summary>
    /// A null application or shard falls through as null arguments, which yields an empty string
    /// below.
    /// </summary>
    public static string ForApplication(Application? Application, string? State = null)
    {
        return ForApplication(Application?.Shard?.AuthHost, Application?.Key, Application?.RedirectUri, State);
    }

    /// <summary>
    /// Returns "" unless both an auth host and a non-blank key exist. Otherwise it builds the
    /// host's /oauth2/authorize URL with response_type=code and the client id, redirect URI and
    /// state as query pairs.
    /// </summary>
    public static string ForApplication(ShardHost? AuthHost, string? Key, string? RedirectUri, string? State = null)
    {
        var ret = "";
        if (AuthHost is not null && Key.IsNotBlank())
        {
            ret = AuthHost.AbsoluteUri("/oauth2/authorize", [("response_type", "code"), ("client_id", Key), ("redirect_uri", RedirectUri), ("state", State)]);
        }

        return ret;
    }
}
