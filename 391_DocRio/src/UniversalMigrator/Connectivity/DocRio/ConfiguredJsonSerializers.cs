/*
 * Gives endpoints one shared serializer for parsing response bodies.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocRio;

public static class ConfiguredJsonSerializers {
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
