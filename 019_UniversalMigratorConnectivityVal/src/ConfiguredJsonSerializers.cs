/*
 * Exposes the shared CustomJsonSerializer instance as this assembly's default configured
 * serializer.
 */
using System.Text.Json;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Valravik;

public static class ConfiguredJsonSerializers
{
    public static System.Text.Json.ConfiguredJsonSerializer Default { get; } = StaticJsonSerializer<CustomJsonSerializer>.Instance;
}
