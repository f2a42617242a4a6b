/*
 * Supplies the System.Text.Json options that GraphqlEndpoint passes to JsonContent when writing
 * GraphQL request bodies: camel-case names, case-insensitive reading, trailing commas allowed,
 * compact output, and a string enum converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Encapsulates data about a GraphQL API JSON serializer.
/// </summary>
internal class GraphqlJsonSerializer : StaticJsonSerializer<GraphqlJsonSerializer>
{
    /// <inheritdoc />
    protected override JsonSerializerOptions GetOptions()
    {
        // Camel casing maps a property such as OperationName to operationName unless a
        // JsonPropertyName attribute sets the name directly.
        return new()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            WriteIndented = false,
            Converters =
            {
                StringEnumConverter(),
            },
        };
    }
}
