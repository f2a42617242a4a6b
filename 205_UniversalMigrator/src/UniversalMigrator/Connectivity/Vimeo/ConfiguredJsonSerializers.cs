using System.Text.Json;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Provides helpers for getting common configured <see cref="JsonSerializerOptions"/> instances.
/// </summary>
public static class ConfiguredJsonSerializers
{
	/// <summary>
	/// Gets a configured <see cref="JsonSerializerOptions"/> instance with settings that usually work well for the
	/// Vimeo API.
	/// </summary>
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
