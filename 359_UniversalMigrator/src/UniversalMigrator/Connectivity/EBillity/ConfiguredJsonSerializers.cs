/*
 * Exposes the shared serializer that endpoints use to deserialize JSON responses.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.EBillity
{
    public static class ConfiguredJsonSerializers
    {
        public static ConfiguredJsonSerializer Default { get; } =  StaticJsonSerializer<CustomJsonSerializer>.Instance;
    }
}
