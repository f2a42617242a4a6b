/*
 * Defines the JSON settings used to parse API responses and exposes them as
 * ConfiguredJsonSerializers.Default, which Endpoint.AcceptJsonAsync uses.
 */
namespace UniversalMigrator.Connectivity.Obvano;

using System.Text.Json;

using UniversalMigrator.Connectivity;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        // Case-insensitive property names and allowed trailing commas make parsing tolerant of the
        // API's JSON.
        return new()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters =
            {
                System.Text.Json.Converters.StringEnumConverter(),
            }
        };
    }
}

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = StaticJsonSerializer<CustomJsonSerializer>.Instance;
}
