/*
 * Describes an app registered on one shard: its key and secret, redirect URIs and required and
 * optional scopes. The parameterless constructor gives every reference member an empty value, so
 * blank checks and array reads work on a fresh instance.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

using System.Collections.Immutable;
using UriBuilderFluent;

public record Application : DisplayRecord
{
	public Shard Shard { get; init; }
	public Int64 Id { get; init; }
	public String Name { get; init; }
	public String Key { get; init; }
	public String Secret { get; init; }
	public ImmutableArray<String> RedirectUris { get; init; }
	public ImmutableArray<String> Scopes_Required { get; init; }
	public ImmutableArray<String> Scopes_Optional { get; init; }

	public Application()
	{
		Shard = Shards.None;
		Name = String.Empty;
		Key = String.Empty;
		Secret = String.Empty;
		RedirectUris = ImmutableArray<String>.Empty;
		Scopes_Required = ImmutableArray<String>.Empty;
		Scopes_Optional = ImmutableArray<String>.Empty;
	}

	/// <summary>
	/// The debugger text shows the host, key and name, and adds the first redirect URI only when
	/// the list is non-empty.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Shard.HostName)
		.Id.Add(Key)
		.Data.Add(Name)
		.If(RedirectUris.Length > 0, Then => Then.Postfix.Add(RedirectUris.First()));
}
