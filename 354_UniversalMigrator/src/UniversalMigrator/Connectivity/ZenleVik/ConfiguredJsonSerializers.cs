using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Provides access to a configured <see cref="JsonSerializer"/>.
/// </summary>
public static class ConfiguredJsonSerializers
{
    /// <summary>
    /// Gets the default <see cref="CustomJsonSerializer"/>.
    /// </summary>
    public static ConfiguredJsonSerializer Default { get; }
        = CustomJsonSerializer.Instance;
}
