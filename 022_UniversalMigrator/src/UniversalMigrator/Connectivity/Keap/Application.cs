/*
 * Holds a Keap OAuth application's settings: shard, name, key, secret and redirect URI. Strings
 * default to empty and the shard defaults to Shards.None until initializers set them.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Web;

namespace UniversalMigrator.Connectivity.Keap;

public record Application : DisplayRecord
{
	#region Configuration

	public Shard Shard { get; init; } = Shards.None;
	public string Name { get; init; } = "";
	public string Key { get; init; } = "";
	public string Secret { get; init; } = "";
	public string RedirectUri { get; init; } = "";

	#endregion

	#region Debugger

	/// <summary>
	/// Shows host, key, name and redirect URI while debugging, and leaves the secret out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Shard.ApiHostName)
			.Id.Add(Key)
			.Data.Add(Name)
			.Postfix.Add(RedirectUri);
	}

	#endregion
}
