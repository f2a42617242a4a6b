/*
 * Exposes one shared serializer, taken from NamedEnums, that ContentReader falls back to when a
 * caller supplies none.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UpdateFramework
{
    public static class ConfiguredJsonSerializers
    {
        public static ConfiguredJsonSerializer Configuration { get; } = System.Text.Json.ConfiguredJsonSerializers.NamedEnums;
    }
}
