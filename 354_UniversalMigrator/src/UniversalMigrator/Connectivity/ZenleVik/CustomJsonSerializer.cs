/*
 * Supplies the options for the static serializer that ConfiguredJsonSerializers.Default exposes,
 * and AuthorizationEndpoint uses that serializer to parse token replies.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Implements a JSON serializer.
/// </summary>
internal class CustomJsonSerializer
    : StaticJsonSerializer<CustomJsonSerializer>
{
    /// <inheritdoc cref="StaticJsonSerializer{TStatic}.GetOptions()"/>
    protected override JsonSerializerOptions GetOptions()
    {
        // Case-insensitive matching lets a reply key such as access_token fill Access_Token.
        // Trailing commas are accepted, and written output is indented.
        JsonSerializerOptions result = new JsonSerializerOptions
        {
            AllowTrailingCommas         = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented               = true,
            Converters =
            {
                Converters.StringEnumConverter(),
                DateTimeOffsetParseJsonConverter.Instance,
                new DateTimeOffsetParseJsonConverter(),
                new CustomFieldValueJsonConverter(),
            },
        };
        return result;
    }
}
