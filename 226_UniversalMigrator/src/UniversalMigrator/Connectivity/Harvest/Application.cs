/*
 * Describes a registered OAuth application on a shard; every field defaults to empty or
 * Shards.None.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Harvest;

public record Application : DisplayRecord {
	public Shard Shard { get; init; } = Shards.None;
	public string Name { get; init; } = "";
	public string Key { get; init; } = "";
	public string Secret { get; init; } = "";
	public string RedirectUri { get; init; } = "";

	/// <summary>
	/// The debugger display shows the API host, key, name and redirect URI; Secret is left out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Shard.ApiHostName)
		.Id.Add(Key)
		.Data.Add(Name)
		.Postfix.Add(RedirectUri);
}
