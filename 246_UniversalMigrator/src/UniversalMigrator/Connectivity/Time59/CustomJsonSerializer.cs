/*
 * Sets the JSON options for this connector: trailing commas are accepted, property names match
 * regardless of case, output is indented, and enums are written as strings. Each call to
 * GetOptions builds a new options object. ConfiguredJsonSerializers.Default exposes the
 * serializer's shared Instance.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Time59;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer> {
    protected override JsonSerializerOptions GetOptions() {
        JsonSerializerOptions NewJsonSerializerOptions() {
            var ret = new JsonSerializerOptions() {
                AllowTrailingCommas = true,
                PropertyNameCaseInsensitive = true,
                WriteIndented = true,
                Converters = { System.Text.Json.Converters.StringEnumConverter() }
            };
            return ret;
        }
        var ret = NewJsonSerializerOptions();
        return ret;
    }
}

public static class ConfiguredJsonSerializers {
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
