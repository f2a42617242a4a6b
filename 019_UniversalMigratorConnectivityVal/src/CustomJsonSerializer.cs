/*
 * Supplies the JSON options for the shared serializer. Reading accepts trailing commas and
 * property names in any case, output is indented, and the StringEnumConverter converter is
 * registered.
 */
using System.Text.Json;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Valravik;

internal class CustomJsonSerializer : System.Text.Json.StaticJsonSerializer<CustomJsonSerializer>
{
    /// <summary>
    /// Builds a new options object on each call; nothing here caches it.
    /// </summary>
    protected override JsonSerializerOptions GetOptions()
    {
        var result = new JsonSerializerOptions
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters =
            {
                System.Text.Json.Converters.StringEnumConverter(),
            },
        };

        return result;
    }
}
