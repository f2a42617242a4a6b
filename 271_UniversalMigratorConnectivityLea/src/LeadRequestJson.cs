/*
 * Request body for a paged lead query.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadRequestJson : DisplayRecord
{
	/// <summary>
	/// Marked required, so every initializer must set it. Paging starts at ApiLimits.MinPage with
	/// ApiLimits.MaxPageSize unless overridden.
	/// </summary>
	public required long MatterStage1Id { get; init; }

	public int Page { get; init; } = ApiLimits.MinPage;

	public int PageSize { get; init; } = ApiLimits.MaxPageSize;

	public LeadRequestJsonSort Sort { get; init; }
}
