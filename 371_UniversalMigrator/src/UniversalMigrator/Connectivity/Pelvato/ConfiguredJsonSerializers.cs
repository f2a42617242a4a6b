/*
 * Exposes the shared CustomJsonSerializer instance as this API's default serializer.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public static class ConfiguredJsonSerializers
{
    public static System.Text.Json.ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
