/*
 * Exposes the CustomJsonSerializer singleton as the shared default serializer.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
