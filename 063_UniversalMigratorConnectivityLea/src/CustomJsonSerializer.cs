/*
 * Builds the JSON settings for the shared serializer singleton, which
 * CustomJsonSerializers.Default hands to callers. Trailing commas are accepted, property names
 * match regardless of case, and the two custom converters are registered.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

using System.Text.Json;
using System.Text.Json.Serialization;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        return new JsonSerializerOptions
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            Converters =
            {
                new DateTimeOffsetEpochJsonConverter(),
                new JsonStringEnumMemberConverter(),
            },
        };
    }
}

public static class CustomJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
