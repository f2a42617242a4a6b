/*
 * Configures JSON for the API with case-insensitive property names, trailing commas allowed,
 * indented output and enums written as strings, and exposes that serializer as the shared default.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.CosmoLex;

internal class CustomJsonSerializer :
    StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions() =>
        new()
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

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } =
        CustomJsonSerializer
        .Instance;
}
