/*
 * Collects custom field definitions into a three-level lookup: record type, then code, then
 * property id. Freeze copies that lookup into nested immutable dictionaries for reading.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Immutable;

	internal class PropertyLookupBuilder : DisplayClass
	{
		private static StringComparer Comparer { get; } = StringComparer.InvariantCultureIgnoreCase;
		private Dictionary<string, Dictionary<string, Dictionary<long, CustomFieldDefinition>>> Values { get; }
		public PropertyLookupBuilder()
		{
			// Record type and code match ignoring case, so differently cased spellings share one
			// entry. Property ids match exactly.
			Values = new Dictionary<string, Dictionary<string, Dictionary<long, CustomFieldDefinition>>>(Comparer);
		}
		public void Add(IEnumerable<CustomFieldDefinition> Items)
		{
			foreach (var i in Items)
			{
				Add(i);
			}
		}
		public void Add(CustomFieldDefinition Item) => Add(Item.RecordType, Item.Code, Item.PropertyId, Item);
		public void Add(string RecordType, string Code, long PropertyId, CustomFieldDefinition Item)
		{
			if (!Values.TryGetValue(RecordType, out var d1)) { d1 = new Dictionary<string, Dictionary<long, CustomFieldDefinition>>(Comparer); Values[RecordType] = d1; }
			if (!d1.TryGetValue(Code, out var d2)) { d2 = new Dictionary<long, CustomFieldDefinition>(); d1[Code] = d2; }
			// A later item with the same record type, code and property id replaces the earlier
			// one.
			d2[PropertyId] = Item;
		}
		/// <summary>
		/// The copies keep case-insensitive keys at both string levels. The builder is not cleared,
		/// so further Adds stay possible.
		/// </summary>
		public ImmutableDictionary<string, ImmutableDictionary<string, ImmutableDictionary<long, CustomFieldDefinition>>> Freeze() =>
			Values.ToImmutableDictionary(k => k.Key, a => a.Value.ToImmutableDictionary(k => k.Key, b => b.Value.ToImmutableDictionary(x => x.Key, x => x.Value), StringComparer.InvariantCultureIgnoreCase), StringComparer.InvariantCultureIgnoreCase);
	}
}
