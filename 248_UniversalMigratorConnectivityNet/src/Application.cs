/*
 * Describes one client application registered on a single shard, with every member required at
 * construction. The debugger view shows the shard's user host, the key, the name and the redirect
 * address. ToString lists all members after any base-record members.
 */
using System.Text;
using System.Diagnostics.CodeAnalysis;



namespace UniversalMigrator.Connectivity.NetDocuments;






public record Application : DisplayRecord
{
	public required Shard Shard { get; init; }
	public required string Name { get; init; }
	public required string Key { get; init; }
	public required string Secret { get; init; }
	public required string RedirectUri { get; init; }
	public required string Scopes { get; init; }



	#region Display

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Shard.UserHost)
		.Id.Add(Key)
		.Data.Add(Name)
		.Postfix.Add(RedirectUri);


	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		// PrintMembers here always returns true, so the output always ends with a space before the
		// brace, as in "Application { Shard = ..., Scopes = ... }".
		if (PrintMembers(builder)) { builder.Append(' '); }
		builder.Append('}');
		return builder.ToString();
	}


	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) { builder.Append(", "); }
		// Secret is masked here, so ToString output and anything that logs it omit the secret value.
		builder.Append($"{nameof(Shard)} = {Shard}, {nameof(Name)} = {Name}, {nameof(Key)} = {Key}, {nameof(Secret)} = ***, {nameof(RedirectUri)} = {RedirectUri}, {nameof(Scopes)} = {Scopes}");
		return true;
	}

	#endregion
}
