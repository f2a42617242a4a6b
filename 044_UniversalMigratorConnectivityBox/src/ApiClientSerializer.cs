/*
 * Supplies, through its GetOptions override, the JSON options behind the API client's serializer
 * singleton. On read it accepts trailing commas and property names in any casing, and it writes
 * indented output.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Box
{
    /// <summary>
    /// API client serializer/deserializer singleton.
    /// </summary>
    public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
    {

        protected override JsonSerializerOptions GetOptions()
            => new()
            {
                AllowTrailingCommas = true,
                PropertyNameCaseInsensitive= true,
                WriteIndented = true,
                Converters =
                {
                    System.Text.Json.Converters.StringEnumConverter()
                }
            };
    }
}
