/*
 * Supplies the default JSON options: property names matched case-insensitively, trailing commas
 * accepted, indented output, plus the converter from Converters.StringEnumConverter.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.TimeSolv;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions() => 
        new() {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters = {Converters.StringEnumConverter()}};
}
