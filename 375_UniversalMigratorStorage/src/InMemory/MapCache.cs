/*
 * Builds in-memory cross-indexes between the Row, Id, Key and Value of every loaded entry.
 * InitializeAsync runs the base initialization and then rebuilds each map from Values. The maps
 * keyed by Id are frozen dictionaries with one target per Id. The maps keyed by Key or Value are
 * lookups, so one key can have many targets. Every map is empty until initialization has run.
 */
using System.Collections.Frozen;

namespace UniversalMigrator.Storage.InMemory;


public abstract class MapCache<TKey, TValue> : AsyncArray<MapCacheEntry<TKey, TValue>>
{
	public required Func<MigrationDbContext> DbContextFactory { protected get; init; }


	public FrozenDictionary<string, long> Id_To_Row { get; private set; } = FrozenDictionary<string, long>.Empty;

	public FrozenDictionary<string, TKey> Id_To_Key { get; private set; } = FrozenDictionary<string, TKey>.Empty;

	public FrozenDictionary<string, TValue> Id_To_Value { get; private set; } = FrozenDictionary<string, TValue>.Empty;

	public ILookup<TKey, long> Key_To_Rows { get; private set; } = ILookups<TKey, long>.Empty;

	public ILookup<TKey, string> Key_To_Ids { get; private set; } = ILookups<TKey, string>.Empty;

	public ILookup<TKey, TValue> Key_To_Values { get; private set; } = ILookups<TKey, TValue>.Empty;

	public ILookup<TValue, long> Value_To_Rows { get; private set; } = ILookups<TValue, long>.Empty;

	public ILookup<TValue, string> Value_To_Ids { get; private set; } = ILookups<TValue, string>.Empty;

	public ILookup<TValue, TKey> Value_To_Keys { get; private set; } = ILookups<TValue, TKey>.Empty;


	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// ToFrozenDictionary throws on a duplicate key, so each entry's Id must be unique.
		Id_To_Row    = Values.ToFrozenDictionary(x => x.Id, x => x.Row);
		// Entries with a null Key box, or a null boxed Key value, are left out, so this map can
		// hold fewer Ids than Id_To_Row.
		Id_To_Key    = Values.UnboxValue(x => x.Id, x => x.Key).ToFrozenDictionary(x => x.Key, x => x.Value);
		Id_To_Value  = Values.UnboxValue(x => x.Id, x => x.Value).ToFrozenDictionary(x => x.Key, x => x.Value);
		// Entries whose Key box is null are skipped, so their rows appear only in the Id and Value
		// maps.
		Key_To_Rows  = Values.UnboxKey(x => x.Key, x => x.Row).ToLookup(x => x.Key, x => x.Value);
		Key_To_Ids   = Values.UnboxKey(x => x.Key, x => x.Id).ToLookup(x => x.Key, x => x.Value);
		// Only entries with both a Key box and a Value box take part here and in Value_To_Keys.
		Key_To_Values = Values.UnboxKeyValue(x => x.Key, x => x.Value).ToLookup(x => x.Key, x => x.Value);
		Value_To_Rows = Values.UnboxKey(x => x.Value, x => x.Row).ToLookup(x => x.Key, x => x.Value);
		Value_To_Ids = Values.UnboxKey(x => x.Value, x => x.Id).ToLookup(x => x.Key, x => x.Value);
		Value_To_Keys = Values.UnboxKeyValue(x => x.Value, x => x.Key).ToLookup(x => x.Key, x => x.Value);
	}

}
