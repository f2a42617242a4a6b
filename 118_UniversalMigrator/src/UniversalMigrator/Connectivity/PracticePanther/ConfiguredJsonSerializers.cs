using System.Text.Json;

namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Provides singleton JSON serializer objects configured for specific use
/// within this namespace.
/// </summary>
public static class ConfiguredJsonSerializers
{
    /// <summary>
    /// One shared instance, so every caller uses the options from CustomJsonSerializer.
    /// </summary>
    public static System.Text.Json.ConfiguredJsonSerializer Default { get; } =
        System.Text.Json.StaticJsonSerializer<CustomJsonSerializer>.Instance;
}
