using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Defines a global JSON serializer used to deserialize JSON input into .NET
/// objects and to serialize .NET objects into output JSON.
/// </summary>
internal class CustomJsonSerializer : System.Text.Json.StaticJsonSerializer<CustomJsonSerializer>
{
    /// <summary>
    /// Case-insensitive names let snake_case JSON bind to the PascalCase-with-underscore
    /// properties; nulls are left out when writing.
    /// </summary>
    protected override JsonSerializerOptions GetOptions()
    {
        return new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Converters =
            {
                System.Text.Json.Converters.StringEnumConverter(),
            },
        };
    }
}
