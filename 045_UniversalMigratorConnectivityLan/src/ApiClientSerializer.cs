/*
 * Supplies the JSON options behind ApiClientSerializer.Instance, which the endpoints use to read
 * server replies and AuthorizationUrl uses to write state values.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Connectivity.LandeDex;
public class ApiClientSerializer :
    StaticJsonSerializer<ApiClientSerializer>
{
    /// <summary>
    /// Reading is lenient: trailing commas and any casing of property names are accepted, and
    /// output is written on one line.
    /// </summary>
    protected override JsonSerializerOptions GetOptions() =>
        new JsonSerializerOptions()
        {
            AllowTrailingCommas        = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented              = false,
            Converters =
            {
                System.Text.Json.Converters.StringEnumConverter(),
                DateTimeOffsetParseJsonConverter.Instance,
            }
        };
}
