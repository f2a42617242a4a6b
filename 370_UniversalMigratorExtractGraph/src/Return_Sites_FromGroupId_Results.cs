/*
 * Result record carrying a nullable immutable array of Microsoft Graph Site objects rather than
 * drives; null differs from empty.
 */
using Microsoft.Graph.Models;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Sites_FromGroupId_Results
	: ReturnResult<ImmutableArray<Site>?>
{
	/// <summary>
	/// Protected copy constructor for with-expressions, delegating to base; SetsRequiredMembers
	/// lets it skip required member initializers.
	/// </summary>
	[SetsRequiredMembers]
	protected Return_Sites_FromGroupId_Results(Return_Sites_FromGroupId_Results original)
		: base(original)
	{ }
}
