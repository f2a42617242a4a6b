/*
 * Wraps a full GroupJson for GroupEndpoint.UpdateAsync, which sends Data as the body and takes the
 * URL's group id from Data.Group.Id.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System.Text;
using System.Diagnostics.CodeAnalysis;

public record GroupUpdateRequest : RepositoryIdRequest
{
	/// <summary>
	/// Defaults to a new, empty GroupJson, so Data is non-null unless set to null, but its Group is
	/// null until filled. UpdateAsync then builds a path ending in an empty segment.
	/// </summary>
	public GroupJson Data
	{
		get;
		init;
	} = new GroupJson();

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Data.Group?.Name);

	/// <inheritdoc/>
	public override string ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupUpdateRequest));
		Builder.Append(" { ");

		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder Builder)
	{
		if (base.PrintMembers(Builder))
			Builder.Append(", ");

		Builder.Append(nameof(this.Data));
		Builder.Append(" = ");
		// Writes the nested GroupJson text, every one of its properties included.
		Builder.Append(this.Data);

		return true;
	}
}
