/*
 * Holds the session token model and the helpers the client shares. ApiClientTokens.FromDictionary
 * builds a token from key/value pairs. ApiClient probes the token's AsSafeToken variant and the
 * original, and GetCookies supplies the cookie dictionary attached to each request. The file also
 * defines the JSON serializer settings and the base type for endpoints.
 */
#nullable disable
#pragma warning disable
using System.Collections.Immutable;
using System.Globalization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Calendly;

internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    public const string AssemblyVersionString = "26.11.20.1610";

    /// <summary>
    /// Parsed once, when the type is first used, with the invariant culture; a malformed string
    /// would throw at that point.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);

    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}

public static class ApiClientTokens
{
    public static ApiClientToken FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
    {
        ApiClientToken tret = null;
        // Null input is treated as empty. If no pair is found, or the value is blank, the method
        // returns null.
        var SessionCookie = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.SessionId)).Select(x => x.Value).Coalesce();
        if (SessionCookie.IsNotBlank())
        {
            tret = new()
            {
                SessionId = SessionCookie
            };
        }

        return tret;
    }
}

public record ApiClientToken : DisplayRecord
{
    public required string SessionId { get; init; }

    public ApiClientToken AsSafeToken()
    {
        var tret = this;
        try
        {
            var x = SessionId;
            // Replaces the cookie-name prefix without regard to case, then percent-decodes the
            // value; for example, "abc%3D" becomes "abc=".
            x = x.Replace(ApiClientTokenNames.SessionId + "=", "sesssion_id=", StringComparison.InvariantCultureIgnoreCase);
            x = Uri.UnescapeDataString(x);
            tret = tret with { SessionId = x };
        }
        catch { }

        return tret;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    public IDictionary<string, string> GetCookies()
    {
        // A case-insensitive dictionary with a single entry, the session cookie, keyed by its
        // name.
        return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            {ApiClientTokenNames.SessionId, SessionId}
        };
    }
}

public static class ApiClientTokenNames
{
    public static string SessionId { get; } = "_session_id";

    /// <summary>
    /// Contains only the session cookie name, compared without regard to case.
    /// </summary>
    public static ImmutableHashSet<string> Cookies { get; } = ImmutableHashSet.ToImmutableHashSet([SessionId], StringComparer.InvariantCultureIgnoreCase);
}

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        // Accepts trailing commas and property names in any case, and reads and writes enums as
        // strings.
        return new JsonSerializerOptions()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters = { Converters.StringEnumConverter() }
        };
    }
}

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}

public abstract class Endpoint : DisplayClass
{
    /// <summary>
    /// Required at initialization, so every endpoint is always created with its owning client.
    /// </summary>
    public required ApiClient ApiClient { get; init; }
}

#pragma warning restore
#nullable restore
