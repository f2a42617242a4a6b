/*
 * Sets this API's JSON options: case-insensitive property names, trailing commas allowed, indented
 * output, and enums handled through a string enum converter.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

internal class CustomJsonSerializer : System.Text.Json.StaticJsonSerializer<CustomJsonSerializer>
{
    protected override System.Text.Json.JsonSerializerOptions GetOptions() => new()
    {
        AllowTrailingCommas = true,
        PropertyNameCaseInsensitive = true,
        WriteIndented = true,
        Converters =
        {
            System.Text.Json.Converters.StringEnumConverter(),
        },
    };
}
