/*
 * Defines two JSON option sets and exposes one shared instance of each. Default reads API
 * responses in Endpoint, and AuthorizationState serializes the OAuth state value.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// default Program json serializer
/// </summary>
internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    /// <summary>
    /// Names match case-insensitively, so a field such as "access_token" binds to Access_Token.
    /// Trailing commas are accepted, and enums go through StringEnumConverter.
    /// </summary>
    protected override JsonSerializerOptions GetOptions() => new()
    {
        AllowTrailingCommas = true,
        PropertyNameCaseInsensitive = true,
        WriteIndented = true,

        Converters =
        {
            StringEnumConverter()
        }
    };
}

/// <summary>
/// authorization json serializer
/// </summary>
internal class AuthorizationJsonSerializer : StaticJsonSerializer<AuthorizationJsonSerializer>
{
    /// <summary>
    /// Output is not indented, so the serialized state stays on one line before it is URL-encoded
    /// into the address.
    /// </summary>
    protected override JsonSerializerOptions GetOptions() => new()
    {
        AllowTrailingCommas = true,
        PropertyNameCaseInsensitive = true,
        WriteIndented = false,

        Converters =
        {
            StringEnumConverter()
        }
    };
}

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
    public static ConfiguredJsonSerializer AuthorizationState { get; } = AuthorizationJsonSerializer.Instance;
}
