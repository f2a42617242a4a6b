/*
 * Supplies the JSON options for the serializer that reads token responses and writes the
 * authorization URL's state value. It accepts trailing commas and any property-name casing, and it
 * writes compact, unindented output, which keeps the URL-encoded state short.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Box
{
    /// <summary>
    /// Authorization Data Transfer Object (DTO) Json Serializer
    /// </summary>
    public class AuthorizationJsonSerializer : StaticJsonSerializer<AuthorizationJsonSerializer>
    {

        protected override JsonSerializerOptions GetOptions()
            => new()
            {
                AllowTrailingCommas = true,
                PropertyNameCaseInsensitive = true,
                WriteIndented = false,
                Converters =
                {
                    System.Text.Json.Converters.StringEnumConverter()
                }
            };
    }
}
