/*
 * Provides the shared JSON settings used for both request bodies and responses. Reading is lenient
 * about trailing commas and property-name case, output is indented, and enum, date-offset and
 * custom-field values go through the listed converters.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

using System.Text.Json;
using System.Text.Json.Serialization;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
    protected 
    override 
    JsonSerializerOptions
    GetOptions()
    {
        return new()
        {
            AllowTrailingCommas             = true,
            PropertyNameCaseInsensitive     = true,
            WriteIndented                   = true,
            Converters = 
            {
                System.Text.Json.Converters.StringEnumConverter(),
                DateTimeOffsetParseJsonConverter.Instance,
                new CustomFieldValueJsonConverter(),
            }
        };
    }
}
