/*
 * Carries a repository id, inherited from RepositoryIdRequest, plus the ids of the groups to
 * delete, and prints itself through the record PrintMembers chain.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text;
using System.Collections.Immutable;

public record GroupDeleteRequest : RepositoryIdRequest
{
	/// <summary>
	/// Starts as an empty immutable array rather than a default ImmutableArray, so a request built
	/// without ids still holds a usable empty list.
	/// </summary>
	public ImmutableArray<String> Ids
	{
		get;
		init;
	} = ImmutableArray<String>.Empty;

	/// <inheritdoc/>
	public override String ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupDeleteRequest));
		Builder.Append(" { ");

		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		// The comma goes in only when the base record reports that it wrote members, so the output
		// never starts with a stray separator.
		if (base.PrintMembers(Builder))
			Builder.Append(", ");

		Builder.Append(nameof(this.Ids));
		Builder.Append(" = ");
		Builder.Append(this.Ids.ToString());

		return true;
	}
}
