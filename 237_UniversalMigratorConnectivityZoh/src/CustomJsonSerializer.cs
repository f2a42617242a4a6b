/*
 * Supplies the default JSON options: indented output, trailing commas allowed, case-insensitive
 * property matching and enums written as strings.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions() =>
        new JsonSerializerOptions
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters = { System.Text.Json.Converters.StringEnumConverter() }
        };
}
