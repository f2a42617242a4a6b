/*
 * Result record whose payload is a nullable immutable array of Graph Drive objects, so null and
 * empty stay distinct.
 */
using Microsoft.Graph.Models;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromUserId_Results
	: ReturnResult<ImmutableArray<Drive>?>
{
	/// <summary>
	/// Copy constructor used when cloning through with; SetsRequiredMembers marks required base
	/// members as copied.
	/// </summary>
	[SetsRequiredMembers]
	protected Return_Drives_FromUserId_Results(Return_Drives_FromUserId_Results original)
		: base(original)
	{ }
}
