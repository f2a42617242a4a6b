/*
 * Result record whose value is a nullable immutable array of Graph Drive objects, so a null value
 * is distinct from an empty array.
 */
using Microsoft.Graph.Models;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromGroupId_Results
	: ReturnResult<ImmutableArray<Drive>?>
{
	/// <summary>
	/// Copy constructor that with-expressions use; SetsRequiredMembers lets it compile without
	/// reassigning required base members.
	/// </summary>
	[SetsRequiredMembers]
	protected Return_Drives_FromGroupId_Results(Return_Drives_FromGroupId_Results original)
		: base(original)
	{ }
}
