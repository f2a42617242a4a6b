using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Specific json serializer.
/// </summary>
internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    /// <summary>
    /// Property names are matched case-insensitively and trailing commas are accepted so loosely
    /// formatted service JSON still deserializes.
    /// </summary>
    protected override JsonSerializerOptions GetOptions() => new JsonSerializerOptions
    {
        AllowTrailingCommas = true,
        PropertyNameCaseInsensitive = true,
        WriteIndented = true,
        Converters =
        {
            System.Text.Json.Converters.StringEnumConverter(),
            new DordelioDateTimeOffsetConverter(),
        },
    };
}

/// <summary>
/// A collection of pre-configured JSON Serializers,
/// </summary>
public static class ConfiguredJsonSerializers
{
    /// <summary>
    /// The default JSON Serializer.
    /// </summary>
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
