/*
 * Configures the JSON reader that Endpoint uses for responses: trailing commas allowed, property
 * names matched case-insensitively, enums as strings, and a dynamic converter.
 */
global using ConfiguredJsonSerializer = System.Text.Json.ConfiguredJsonSerializer;
using Json = System.Text.Json;

namespace UniversalMigrator.Connectivity.Yapp;

internal class CustomJsonSerializer : Json::StaticJsonSerializer<CustomJsonSerializer>
{
    protected override Json::JsonSerializerOptions GetOptions()
    {
        var options = new Json::JsonSerializerOptions
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
        };
        options.Converters.Add(Json::Converters.StringEnumConverter());
        options.Converters.Add(new DynamicJsonConverter());

        return options;
    }
}

public static class ConfiguredJsonSerializers
{
    /// <summary>
    /// Single shared instance, read by Endpoint.AcceptJsonAsync on every call.
    /// </summary>
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
