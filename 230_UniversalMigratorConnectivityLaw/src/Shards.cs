/*
 * Lists the regional hosts a connection can target. Each Shard pairs a short region name with its
 * host name, and Shards exposes NA and EU as shared instances plus All for enumerating them.
 */
#nullable enable
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawcus;

public record Shard : DisplayRecord
{
	[JsonPropertyName("name")]
	public required string Name { get; init; }

	[JsonPropertyName("host_name")]
	public required string HostName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.Add(HostName)
		;
	}
}

public static class Shards
{
	public static Shard NA { get; } = new()
	{
		Name = "NA",
		HostName = "app.lawcus.com",
	};

	public static Shard EU { get; } = new()
	{
		Name = "EU",
		HostName = "eu-app.lawcus.com",
	};

	/// <summary>
	/// All must stay declared after NA and EU, because static initializers run in textual order;
	/// declared earlier, the array would hold nulls.
	/// </summary>
	public static ImmutableArray<Shard> All { get; } =
	[
		NA,
		EU,
	];
}
