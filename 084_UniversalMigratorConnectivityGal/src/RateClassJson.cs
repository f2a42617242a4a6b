/*
 * Describes a rate class with its own rates and nested rate classes of the same type, forming a
 * tree.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

public record RateClassJson : JsonBase
{
	public required string Name { get; init; }

	public required string Description { get; init; }

	public required string ParentRateGroupId { get; init; }

	public required ImmutableArray<RateClassRateJson>? Rates { get; init; }

	/// <summary>
	/// Each child has this same shape, so walking the tree means recursing here; null is possible
	/// as well as an empty array.
	/// </summary>
	public required ImmutableArray<RateClassJson>? SubRateGroup { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Name);
}
