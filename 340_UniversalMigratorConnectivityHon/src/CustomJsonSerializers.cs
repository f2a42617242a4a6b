/*
 * Supplies the shared JSON serializer configured for named enums.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Honeybook;

public static class CustomJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = ConfiguredJsonSerializers.NamedEnums;
}
