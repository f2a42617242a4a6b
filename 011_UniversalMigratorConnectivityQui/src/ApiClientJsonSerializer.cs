/*
 * Supplies the shared JSON settings used to read endpoint responses. Property names go through
 * LowerCaseNamingPolicy and match case-insensitively, enums are read and written as strings,
 * trailing commas are accepted and output is indented.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public class ApiClientJsonSerializer : StaticJsonSerializer<ApiClientJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        JsonSerializerOptions Result = new()
        {
            AllowTrailingCommas = true,
            WriteIndented = true,
            PropertyNamingPolicy = LowerCaseNamingPolicy.Instance,
            PropertyNameCaseInsensitive = true,
            Converters =
            {
                new JsonStringEnumConverter(),
                NullableDateTimeOffsetParseJsonConverter.Instance
            },
        };

        return Result;
    }
}
