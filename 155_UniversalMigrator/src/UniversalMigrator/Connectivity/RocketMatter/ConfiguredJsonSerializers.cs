/*
 * Defines two JSON serializer setups and exposes them through shared properties: a general one
 * that writes indented JSON and one for authorization state that writes compact JSON. Both accept
 * trailing commas, match property names ignoring case, and read and write enums as strings.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.RocketMatter;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
        => new()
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

internal class AuthorizationJsonSerializer : StaticJsonSerializer<AuthorizationJsonSerializer>
{
    /// <summary>
    /// Compact output keeps the serialized state free of line breaks and indentation when it is
    /// placed in the sign-in link.
    /// </summary>
    protected override JsonSerializerOptions GetOptions()
        => new()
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
