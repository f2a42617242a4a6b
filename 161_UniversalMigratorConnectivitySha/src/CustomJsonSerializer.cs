/*
 * Sets up the shared JSON serializer to accept trailing commas, match property names regardless of
 * case, write indented output and read and write enums as strings.
 * ConfiguredJsonSerializers.Default exposes its Instance.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions() =>
        new()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters =
            {
                Converters.StringEnumConverter(),
            },
        };
}

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
