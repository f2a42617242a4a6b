/*
 * Carries one application's key, secret, redirect address and scopes, together with the shard
 * whose API and web hosts it talks to.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Cal;

public record Application : DisplayRecord
{
	public required Shard Shard { get; init; }
	public required string Name { get; init; }
	public required string Key { get; init; }
	public required string Secret { get; init; }
	public required string RedirectUri { get; init; }
	public required ImmutableArray<string> Scopes { get; init; }

	/// <summary>
	/// The debugger view shows the shard's API host, the key, the name and the redirect address;
	/// the secret and scopes are left out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.Api.HostName).Id.Add(Key).Data.Add(Name).Postfix.Add(RedirectUri);
}
