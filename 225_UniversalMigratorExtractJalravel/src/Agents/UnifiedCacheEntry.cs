/*
 * Immutable results of freezing the builders: one record per model, with its groups and attributes
 * in case-insensitive dictionaries.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents;

using System.Collections.Immutable;

internal record UnifiedCacheEntry : DisplayRecord {
	public required string Name { get; init; }

	public required string ModelId { get; init; }

	public required string SqlTable { get; init; }

	/// <summary>
	/// Key is <see cref="UnifiedAttributeGroup.Name"/>.
	/// </summary>
	public required ImmutableDictionary<string, UnifiedAttributeGroup> Groups { get; init; }

	/// <summary>
	/// Key is <see cref="UnifiedAttribute.SqlColumn"/>.
	/// </summary>
	public required ImmutableDictionary<string, UnifiedAttribute> Attributes { get; init; }

	/// <summary>
	/// The debugger shows only the name. The model id appears on the builder's display instead.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
}

internal record UnifiedAttributeGroup : DisplayRecord {
	public required string Name { get; init; }

	public required string Description { get; init; }

	/// <summary>
	/// Already passed through Distinct and WhereIsNotBlank by Freeze, in that order.
	/// </summary>
	public required ImmutableArray<string> AttributeIds { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
}
