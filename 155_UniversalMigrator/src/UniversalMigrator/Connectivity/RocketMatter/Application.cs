/*
 * Describes an app registered on one shard, with its name, key, secret and redirect URIs, all of
 * which must be set when it is created.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record Application : global::System.DisplayRecord
{
	public required Shard Shard
	{
		get;
		init;
	}

	public required string Name
	{
		get;
		init;
	}

	public required string Key
	{
		get;
		init;
	}

	public required string Secret
	{
		get;
		init;
	}

	public required global::System.Collections.Immutable.ImmutableArray<string> RedirectUris
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the first redirect URI only when at least one exists, because First() throws on an
		// empty array.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.HostName).Id.Add(Key).Data.Add(Name).If(RedirectUris.Length > 0, Then => Then.Postfix.Add(RedirectUris.First()));
	}
}
