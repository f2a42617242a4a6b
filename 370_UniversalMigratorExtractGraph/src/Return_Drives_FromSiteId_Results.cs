/*
 * Result record holding a nullable ImmutableArray of Graph Drive objects, where a null value
 * differs from an empty array.
 */
using Microsoft.Graph.Models;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromSiteId_Results
	: ReturnResult<ImmutableArray<Drive>?>
{
	/// <summary>
	/// Replaces the synthesized record copy constructor, which with-expressions use;
	/// SetsRequiredMembers covers required base members.
	/// </summary>
	[SetsRequiredMembers]
	protected Return_Drives_FromSiteId_Results(Return_Drives_FromSiteId_Results original)
		: base(original)
	{ }
}
