/*
 * Supplies the JSON options shared by every endpoint response: case-insensitive names, trailing
 * commas allowed and enums read as strings.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Text.Json;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
    protected override JsonSerializerOptions GetOptions() => new()
    {
        AllowTrailingCommas        = true,
        PropertyNameCaseInsensitive = true,
        WriteIndented              = true,
        Converters = { System.Text.Json.Converters.StringEnumConverter() },
    };
}
