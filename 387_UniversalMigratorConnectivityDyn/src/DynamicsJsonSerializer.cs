/*
 * Shared JSON settings for this library: trailing commas are accepted, property names match
 * case-insensitively and output is indented. CustomJsonSerializers.Default exposes the single
 * instance that ApiClientBase uses to read responses.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DynamicsBase;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        return new JsonSerializerOptions
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,

            WriteIndented = true,
            
            Converters = 
            { 
                System.Text.Json.Converters.StringEnumConverter() 
            }
        };
    }
}

public static class CustomJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
