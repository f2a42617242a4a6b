/*
 * Describes a registered application on a shard: its credentials, redirect URIs and scopes. The
 * constructor sets non-null placeholders and empty arrays.
 */
using global::System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LinkedIn;

public record Application : DisplayRecord
{
	public Application()
	{
		Shard         = Shards.None;
		Name          = "0";
		Key           = "0";
		Secret        = "0";
		// The arrays start empty rather than default, because Length on a default ImmutableArray
		// throws. Assigning default through init would make the display builder throw.
		RedirectUris  = [];
		Scopes_Required = [];
		Scopes_Optional = [];
	}

	public Shard                          Shard           { get; init; }
	public global::System.Int64           Id              { get; init; }
	public global::System.String?         Name            { get; init; }
	public global::System.String?         Key             { get; init; }
	public global::System.String?         Secret          { get; init; }

	public global::System.Collections.Immutable.ImmutableArray<global::System.String?> RedirectUris    { get; init; }
	public global::System.Collections.Immutable.ImmutableArray<global::System.String?> Scopes_Required { get; init; }
	public global::System.Collections.Immutable.ImmutableArray<global::System.String?> Scopes_Optional { get; init; }

	/// <summary>
	/// Adds the first redirect URI only when one exists, so First() is never called on an empty
	/// array.
	/// </summary>
	public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Shard.HostName).Id.Add(Key).Data.Add(Name).If(RedirectUris.Length > 0, (global::System.DisplayBuilder Then) => Then.Postfix.Add(RedirectUris.First()));
}
