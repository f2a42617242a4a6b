/*
 * Exposes two shared serializers: Default, used by ApiClient for bodies, and Header, which writes
 * compact output.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DropBox;

public static class ConfiguredJsonSerializers
{
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
	public static ConfiguredJsonSerializer Header { get; } = HeaderJsonSerializer.Instance;
}
