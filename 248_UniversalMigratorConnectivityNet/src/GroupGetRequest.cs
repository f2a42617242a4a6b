/*
 * Names one group within a repository for GroupEndpoint.GetAsync and formats itself for the
 * debugger and for ToString.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text;

public record GroupGetRequest : RepositoryIdRequest
{
	/// <summary>
	/// Has no default, so it stays null unless set. It becomes the last path segment of the GET
	/// URL.
	/// </summary>
	public String GroupId
	{
		get;
		init;
	}

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	/// <inheritdoc/>
	public override String ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupGetRequest));
		Builder.Append(" { ");

		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		if (base.PrintMembers(Builder))
			Builder.Append(", ");

		Builder.Append(nameof(this.GroupId));
		Builder.Append(" = ");
		// Appending a null string writes nothing, so a missing id prints as "GroupId = ".
		Builder.Append(this.GroupId);

		return true;
	}
}
