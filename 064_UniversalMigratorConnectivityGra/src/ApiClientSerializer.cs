/*
 * Supplies the serializer's JSON options: reading accepts trailing commas and property names in
 * any casing, and output is written without indentation.
 */
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Connectivity.Graph
{
    public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
    {
        protected override JsonSerializerOptions GetOptions()
        {
            return new JsonSerializerOptions()
            {
                AllowTrailingCommas = true,
                PropertyNameCaseInsensitive = true,
                WriteIndented = false,
                Converters =
                {
                    System.Text.Json.Converters.StringEnumConverter()
                },
            };
        }
    }
}
