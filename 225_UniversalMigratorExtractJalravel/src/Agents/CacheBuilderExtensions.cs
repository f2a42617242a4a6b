/*
 * Merges model, attribute and group definitions from data-driven and overlay XML inputs into
 * mutable builders, then freezes them into immutable records. A caller finds or creates an entry
 * builder by model id. It then finds or creates attribute builders keyed by SQL column and group
 * builders keyed by name in that entry's dictionaries. Each merge puts the builder's current value
 * ahead of the input's value in the array it passes to WhereIsNotBlank and Coalesce. Freeze runs
 * last, after every input has been merged.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Extract.Jalravel.Xml;

internal static class CacheBuilderExtensions {
	/// <summary>
	/// Builds a UnifiedCacheEntry from a finished builder, passing each string through Coalesce and
	/// freezing both dictionaries with the overloads below. The result holds new immutable
	/// collections, so later changes to the builder do not reach it.
	/// </summary>
	public static UnifiedCacheEntry Freeze(this UnifiedCacheEntryBuilder This)
		=> new() {
			Name = This.Name.Coalesce(),
			ModelId = This.ModelId.Coalesce(),
			SqlTable = This.SqlTable.Coalesce(),
			Attributes = This.Attributes.Freeze(),
			Groups = This.Groups.Freeze(),
		};

	/// <summary>
	/// The comparer matches the builder dictionaries, so source keys cannot collide here. A null
	/// Required becomes false. DropDownItems gets Trim and Distinct again because each FindOrCreate
	/// call only removes duplicates within its own input, not across inputs.
	/// </summary>
	public static ImmutableDictionary<string, UnifiedAttribute> Freeze(this IDictionary<string, UnifiedAttributeBuilder> This)
		=> This.ToImmutableDictionary(
			x => x.Key,
			x => new UnifiedAttribute {
				Name = x.Value.Name.Coalesce(),
				Role = x.Value.Role.Coalesce(),
				Description = x.Value.Description.Coalesce(),
				SqlClass = x.Value.SqlClass.Coalesce(),
				SqlClassModel = x.Value.SqlClassModel.Coalesce(),
				SqlColumn = x.Value.SqlColumn.Coalesce(),
				UiClass = x.Value.UiClass.Coalesce(),
				UiClassModel = x.Value.UiClassModel.Coalesce(),
				Label = x.Value.Label.Coalesce(),
				Required = x.Value.Required.GetValueOrDefault(),
				DropDownItems = x.Value.DropDownItems.Trim().Distinct().ToImmutableArray(),
			},
			StringComparer.InvariantCultureIgnoreCase
		);

	/// <summary>
	/// Distinct runs before WhereIsNotBlank on AttributeIds. Keys keep the builder dictionary's
	/// case-insensitive comparison.
	/// </summary>
	public static ImmutableDictionary<string, UnifiedAttributeGroup> Freeze(this IDictionary<string, UnifiedAttributeGroupBuilder> This)
		=> This.ToImmutableDictionary(
			x => x.Key,
			x => new UnifiedAttributeGroup {
				Name = x.Value.Name.Coalesce(),
				Description = x.Value.Description.Coalesce(),
				AttributeIds = x.Value.AttributeIds.Distinct().WhereIsNotBlank().ToImmutableArray()
			},
			StringComparer.InvariantCultureIgnoreCase
		);

	/// <summary>
	/// Groups from both input kinds that share a name (under the dictionary's comparer) merge into
	/// one builder.
	/// </summary>
	public static UnifiedAttributeGroupBuilder FindOrCreate(this Dictionary<string, UnifiedAttributeGroupBuilder> This, DataDrivenAttributeGroup Input) {
		var g = This.FindOrCreate(Input.Name?.Value);
		// The builder's value comes first and the input's second, so Coalesce sees the
		// earlier-merged value before the new one.
		g.Name = new[] { g.Name, Input.Name?.Value }.WhereIsNotBlank().Coalesce();
		g.Description = new[] { g.Description, Input.Description?.Value }.WhereIsNotBlank().Coalesce();
		return g;
	}

	/// <summary>
	/// Only the name is merged, because an overlay group supplies no description here.
	/// </summary>
	public static UnifiedAttributeGroupBuilder FindOrCreate(this Dictionary<string, UnifiedAttributeGroupBuilder> This, OverlayAttributeGroup Input) {
		var g = This.FindOrCreate(Input.Name);
		g.Name = new[] { g.Name, Input.Name }.WhereIsNotBlank().Coalesce();
		return g;
	}

	public static UnifiedAttributeGroupBuilder FindOrCreate(this Dictionary<string, UnifiedAttributeGroupBuilder> This, string? Name) {
		// The name goes through Coalesce before both the lookup and the insert, so they always use
		// the same key.
		Name = Name.Coalesce();
		var Builder = This.TryGetValue(Name);
		// A new builder is seeded with its key as Name.
		if (Builder is null)
			This[Name] = Builder = new() {Name = Name};
		return Builder;
	}

	public static UnifiedAttributeBuilder FindOrCreate(this Dictionary<string, UnifiedAttributeBuilder> This, OverlayAttribute Input) {
		// The SQL column is the key, so attributes from data-driven and overlay inputs with the
		// same column merge into one builder.
		var a = This.FindOrCreate(Input.SqlColumn?.Value);
		a.Name = new[] { a.Name, Input.Name?.Value }.WhereIsNotBlank().Coalesce();
		a.Role = new[] { a.Role, Input.Role }.WhereIsNotBlank().Coalesce();
		a.Description = new[] { a.Description, Input.Description?.Value }.WhereIsNotBlank().Coalesce();
		a.SqlColumn = new[] { a.SqlColumn, Input.SqlColumn?.Value }.WhereIsNotBlank().Coalesce();
		a.SqlClass = new[] { a.SqlClass, Input.SqlClass?.Value }.WhereIsNotBlank().Coalesce();
		a.SqlClassModel = new[] { a.SqlClassModel, Input.SqlClass?.Model }.WhereIsNotBlank().Coalesce();
		a.UiClass = new[] { a.UiClass, Input.UiClass?.Value }.WhereIsNotBlank().Coalesce();
		a.UiClassModel = new[] { a.UiClassModel, Input.UiClass?.Model }.WhereIsNotBlank().Coalesce();
		a.Label = new[] { a.Label, Input.UiClass?.Label }.WhereIsNotBlank().Coalesce();
		// A null stands in for the overlay's value, so the result is true only if the builder was
		// already true; otherwise FirstOrDefault yields null. An overlay can never set Required.
		a.Required = new bool?[] {
			a.Required,
			null,
		}.Where(x => x.GetValueOrDefault()).FirstOrDefault();
		// The input's semicolon-separated items are appended to the list, which keeps the values
		// from earlier merges.
		a.DropDownItems.Add(
			Input.UiClass?.DropDownItems
				.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
				.Trim()
				.Distinct()
		);
		return a;
	}

	public static UnifiedAttributeBuilder FindOrCreate(this Dictionary<string, UnifiedAttributeBuilder> This, DataDrivenAttribute Input) {
		// Same merge as the overlay overload, except for how Required is computed.
		var a = This.FindOrCreate(Input.SqlColumn?.Value);
		a.Name = new[] { a.Name, Input.Name?.Value }.WhereIsNotBlank().Coalesce();
		a.Role = new[] { a.Role, Input.Role }.WhereIsNotBlank().Coalesce();
		a.Description = new[] { a.Description, Input.Description?.Value }.WhereIsNotBlank().Coalesce();
		a.SqlColumn = new[] { a.SqlColumn, Input.SqlColumn?.Value }.WhereIsNotBlank().Coalesce();
		a.SqlClass = new[] { a.SqlClass, Input.SqlClass?.Value }.WhereIsNotBlank().Coalesce();
		a.SqlClassModel = new[] { a.SqlClassModel, Input.SqlClass?.Model }.WhereIsNotBlank().Coalesce();
		a.UiClass = new[] { a.UiClass, Input.UiClass?.Value }.WhereIsNotBlank().Coalesce();
		a.UiClassModel = new[] { a.UiClassModel, Input.UiClass?.Model }.WhereIsNotBlank().Coalesce();
		a.Label = new[] { a.Label, Input.UiClass?.Label }.WhereIsNotBlank().Coalesce();
		// True if the builder is already true or the input's Required matches "true" via
		// AsText().Equals. Either way, false becomes null, so Required only ever holds true or
		// null.
		a.Required = new bool?[] {
			a.Required,
			"true".AsText().Equals(Input.Required?.Value),
		}.Where(x => x.GetValueOrDefault()).FirstOrDefault();
		a.DropDownItems.Add(
			Input.UiClass?.DropDownItems
				.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
				.Trim()
				.Distinct()
		);
		return a;
	}

	/// <summary>
	/// Only finds or creates the entry by ModelId. An overlay adds no name or table.
	/// </summary>
	public static UnifiedCacheEntryBuilder FindOrCreate(this Dictionary<string, UnifiedCacheEntryBuilder> This, Overlay Model)
		=> This.FindOrCreate(Model.ModelId);

	public static UnifiedCacheEntryBuilder FindOrCreate(this Dictionary<string, UnifiedCacheEntryBuilder> This, DataDrivenModel Model) {
		// The new builder already has its ModelId from the string overload, so the merge on the
		// next lines leaves that value in front.
		var b = This.FindOrCreate(Model.Id);
		b.Name = new[] { b.Name, Model.Name }.WhereIsNotBlank().Coalesce();
		b.ModelId = new[] { b.ModelId, Model.Id }.WhereIsNotBlank().Coalesce();
		b.SqlTable = new[] { b.SqlTable, Model.SqlTable?.Value }.WhereIsNotBlank().Coalesce();
		return b;
	}

	public static UnifiedCacheEntryBuilder FindOrCreate(this Dictionary<string, UnifiedCacheEntryBuilder> This, string? ModelId) {
		ModelId = ModelId.Coalesce();
		var b = This.TryGetValue(ModelId);
		if (b is null)
			This[ModelId] = b = new() {ModelId = ModelId};
		return b;
	}

	public static UnifiedAttributeBuilder FindOrCreate(this Dictionary<string, UnifiedAttributeBuilder> This, string? SqlColumn) {
		// Same lookup-then-insert pattern as the group overload, keyed by the coalesced column,
		// which also seeds SqlColumn.
		SqlColumn = SqlColumn.Coalesce();
		var a = This.TryGetValue(SqlColumn);
		if (a is null)
			This[SqlColumn] = a = new() {SqlColumn = SqlColumn};
		return a;
	}
}
