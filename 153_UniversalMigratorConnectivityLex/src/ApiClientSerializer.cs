/*
 * Sets the JSON options for this API's payloads. Reading is lenient, accepting trailing commas and
 * property names in any case, while writing stays compact. Enums are handled as strings, and
 * DateTimeOffset values have their own converter.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public class ApiClientSerializer : System.Text.Json.StaticJsonSerializer<ApiClientSerializer>
{
    protected override System.Text.Json.JsonSerializerOptions GetOptions()
    {
        return new System.Text.Json.JsonSerializerOptions()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = false,
            Converters =
            {
                System.Text.Json.Converters.StringEnumConverter(),
                System.Text.Json.DateTimeOffsetParseJsonConverter.Instance
            }
        };
    }
}
