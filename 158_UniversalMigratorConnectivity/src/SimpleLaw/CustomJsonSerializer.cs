/*
 * Supplies the options for a JSON serializer typed on itself.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.SimpleLaw;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    /// <summary>
    /// A new options object is built on each call. It accepts trailing commas and matches property
    /// names ignoring case, and it adds converters for enums and DateTimeOffset values.
    /// </summary>
    protected override JsonSerializerOptions GetOptions() => new JsonSerializerOptions
    {
        AllowTrailingCommas = true
        ,
        PropertyNameCaseInsensitive = true
        ,
        WriteIndented = true
        ,
        Converters =
        {
            StringEnumConverter()
            ,
            NullableDateTimeOffsetParseJsonConverter.Instance
            ,
            DateTimeOffsetParseJsonConverter.Instance
        }
    };
}
