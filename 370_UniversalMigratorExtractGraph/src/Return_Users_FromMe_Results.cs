/*
 * Result record whose value is a nullable immutable array of Graph User objects; null differs from
 * empty.
 */
using Microsoft.Graph.Models;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Users_FromMe_Results
	: ReturnResult<ImmutableArray<User>?>
{
	/// <summary>
	/// Copy constructor behind with-expressions; SetsRequiredMembers lets callers skip setting
	/// required base members again.
	/// </summary>
	[SetsRequiredMembers]
	protected Return_Users_FromMe_Results(Return_Users_FromMe_Results original)
		: base(original)
	{ }
}
