/*
 * Configures the serializer Endpoint.GetJsonAsync uses for every response: lenient parsing that
 * accepts trailing commas and any property-name casing, indented output, and enums read and
 * written as strings; ConfiguredJsonSerializers.Default exposes its single shared instance.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.Bill4Time;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        var Result = new JsonSerializerOptions()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters = {
                StringEnumConverter()
            }
        };

        return Result;
    }
}

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
