/*
 * Mutable builders that gather one model's definition and its attribute groups across several
 * inputs before Freeze turns them into immutable records.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents;

using System;
using System.Collections.Generic;

/// <summary>
/// FindOrCreate on the cache dictionary seeds ModelId, then merges Name and SqlTable; Attributes
/// and Groups are filled through their own FindOrCreate overloads.
/// </summary>
internal class UnifiedCacheEntryBuilder : DisplayClass {
	public string? Name { get; set; }

	public string? ModelId { get; set; }

	public string? SqlTable { get; set; }

	/// <summary>
	/// Key is <see cref="UnifiedAttributeGroupBuilder.Name"/>.
	/// </summary>
	public Dictionary<string, UnifiedAttributeGroupBuilder> Groups { get; } = new(StringComparer.InvariantCultureIgnoreCase);

	/// <summary>
	/// Key is <see cref="UnifiedAttributeBuilder.SqlColumn"/>.
	/// </summary>
	public Dictionary<string, UnifiedAttributeBuilder> Attributes { get; } = new(StringComparer.InvariantCultureIgnoreCase);

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ModelId);
}

internal class UnifiedAttributeGroupBuilder : DisplayClass {
	public string? Name { get; set; }

	public string? Description { get; set; }

	/// <summary>
	/// Freeze applies Distinct and then WhereIsNotBlank to this list.
	/// </summary>
	public List<string> AttributeIds { get; } = new();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
}
