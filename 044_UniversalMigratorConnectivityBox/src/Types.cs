/*
 * Holds records for reading Box error responses and for describing a registered application.
 * ErrorJson carries the error code and context info, whose Conflicts list names the items that
 * already hold a requested name. Application bundles the shard, key, secret and redirect URI used
 * to build OAuth clients.
 */
namespace UniversalMigrator.Connectivity.Box;

/// <remarks>
/// <see href="https://developer.box.com/reference/post-folders/#param-Conflicts-Item"/>
/// </remarks>
internal record ErrorJson : JsonRecord
{
	public string? Type { get; init; }

	public long Status { get; init; }

	public string? Code { get; init; }

	public ErrorJsonContextInfo? Context_Info { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(Code);
}

public record ErrorJsonContextInfo : JsonRecord
{
	public ImmutableArray<Item>? Conflicts { get; init; }
}

public record Application : DisplayRecord
{
	public required Shard Shard { get; init; }

	public required string Name { get; init; }

	public required string Key { get; init; }

	public required string Secret { get; init; }

	public required string RedirectUri { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(Key).Data.Add(Name).Postfix.Add(RedirectUri);
}
