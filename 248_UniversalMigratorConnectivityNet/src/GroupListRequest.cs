/*
 * Request for GroupEndpoint.ListAsync, holding only the inherited repository id. ToString is
 * overridden so the output carries this record's name.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text;
using System.Collections.Immutable;

public record GroupListRequest : RepositoryIdRequest
{
	/// <inheritdoc/>
	public override String ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupListRequest));
		Builder.Append(" { ");

		// Members come entirely from the base record, and the space follows only when it printed
		// some.
		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}
}
