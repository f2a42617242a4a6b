/*
 * Configures the single JSON serializer used for every API response. Trailing commas are accepted
 * and property names match regardless of case. Enums are read as strings, and DateTimeOffset
 * values go through a parsing converter. Other code reaches it through
 * ConfiguredJsonSerializers.Default.
 */
using System.Text.Json;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
    {
        protected override JsonSerializerOptions GetOptions()
        {
            var ret = new JsonSerializerOptions
            {
                AllowTrailingCommas = true,
                PropertyNameCaseInsensitive = true,
                WriteIndented = true,
                Converters =
                {
                    Converters.StringEnumConverter(),
                    DateTimeOffsetParseJsonConverter.Instance
                }
            };
            return ret;
        }
    }

    public static class ConfiguredJsonSerializers
    {
        public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
    }
}
