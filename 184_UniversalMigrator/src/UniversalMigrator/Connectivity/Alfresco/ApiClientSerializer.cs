/*
 * Configures the JSON options behind ApiClientSerializer.Instance, which Endpoint uses to read
 * every response: property names match case-insensitively, trailing commas are accepted, output is
 * compact, and two converters are added.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        JsonSerializerOptions Options = new()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = false,
            Converters =
            {
                StringEnumConverter(),
                DateTimeOffsetParseJsonConverter.Instance
            }
        };

        return Options;
    }
}
