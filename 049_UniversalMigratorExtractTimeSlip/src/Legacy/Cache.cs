/*
 * Declares per-database caches of legacy records keyed by Int64, and builds a deduplicated view of
 * contacts on top of them. DeduplicatorGroupingCache pairs each contact with a key computed from
 * the configured field, using NameCache for name-based fields. DeduplicatedContactCache then
 * resolves every contact to the first contact listed under that same key.
 * CustomFieldDefinitionCache_ByParentTypeByFieldIndex indexes custom field definitions by parent
 * type and field index instead of by Id.
 */
namespace UniversalMigrator.Extract.TimeSlips.Legacy;


/// <summary>
/// Each of these caches holds one legacy record type per LegacyDatabase, keyed by Int64. Their
/// bodies are empty, so all behaviour comes from the base class.
/// </summary>
class ActivityCache					: LegacyDatabaseDictionary<LegacyDatabase, Int64, Activity>						{ }
class RateTableCache				: LegacyDatabaseDictionary<LegacyDatabase, Int64, RateTable>					{ }
class RateRuleListCache				: LegacyDatabaseDictionary<LegacyDatabase, Int64, RateRuleList>					{ }
class ActivityCustomFieldValueCache	: LegacyDatabaseDictionary<LegacyDatabase, Int64, ActivityCustomFieldValues>	{ }
class NameCache						: LegacyDatabaseDictionary<LegacyDatabase, Int64, Name>							{ }
class CustomFieldDefinitionCache	: LegacyDatabaseDictionary<LegacyDatabase, Int64, CustomFieldDefinition>		{ }
class ContactCustomFieldValueCache	: LegacyDatabaseDictionary<LegacyDatabase, Int64, ContactCustomFieldValues>	{ }
class UserCache						: LegacyDatabaseDictionary<LegacyDatabase, Int64, User>							{ }
class UserCustomFieldValueCache		: LegacyDatabaseDictionary<LegacyDatabase, Int64, UserCustomFieldValues>		{ }
class ContactCache					: LegacyDatabaseDictionary<LegacyDatabase, Int64, ClientMatter>					{ }

class DeduplicatorGroupingCache : AsyncLookup<string, ClientMatter, (string Key, ClientMatter Value)>
{
	public required ContactCache						Cache	{ protected get; init; }
	public required NameCache							Names	{ protected get; init; }
	public required ContactDeduplicatorMapping			Mapping	{ protected get; init; }
	
	/// <summary>
	/// Keys are computed once, over a snapshot taken by ToList. A contact with no Name record still
	/// gets a key, which is empty when the chosen field is name-based.
	/// </summary>
	protected override IAsyncEnumerable<(string Key, ClientMatter Value)> GetValuesAsync()
	{
		return Cache						.Values
											.OrderByDescending(x => x.Id)					// Newest first
											.Select(x => new
											{
												x,
												Name = Names.ById.TryGetValue(x.Id) ?? null
											})
											.Select(v => new
											{
												v.x,
												Key = Mapping.DeduplicateBy.GetValue(v.Name, v.x),
											})
											.Select(v => (v.Key, v.x))
											.ToList()
											.ToAsyncEnumerable();
	}
}

class DeduplicatedContactCache : AsyncDictionary<Int64, ClientMatter>
{
	public required ContactCache					Cache			{ protected get; init; }
	public required DeduplicatorGroupingCache		Deduplicator	{ protected get; init; }
	
	/// <summary>
	/// Looks up the grouping key recorded for this contact, then takes the first contact filed
	/// under that key. Grouping values are produced with the highest Id first, so contacts 7 and 3
	/// sharing a key are listed as 7 then 3, and both resolve to 7.
	/// </summary>
	protected override ClientMatter GetValue(ClientMatter Input)
	{
		var key		= Deduplicator.ByValues[Input].First();
		var x		= Deduplicator.ByIds[key].First();
		
		return x;
	}
	
	/// <summary>
	/// The source is the whole ContactCache, so duplicates get entries too, each pointing at its
	/// primary.
	/// </summary>
	protected override IAsyncEnumerable<ClientMatter> GetValuesAsync()
	{
		return Cache;
	}
	
	public ClientMatter GetPrimary(ClientMatter Input)
	{
		return GetPrimary(Input.Id);
	}
	
	/// <summary>
	/// IsPrimary treats this result as possibly null, using ?. on it.
	/// </summary>
	public ClientMatter GetPrimary(Int64 ContactId)
	{
		return ById.TryGetValue(ContactId)!;
	}
	
	public Boolean IsPrimary(ClientMatter Input)
	{
		return IsPrimary(Input.Id);
	}
	
	/// <summary>
	/// True only when a contact resolves to itself. A missing primary compares as null and gives
	/// false.
	/// </summary>
	public Boolean IsPrimary(Int64 ContactId)
	{
		var v = false;
		
		if(GetPrimary(ContactId)?.Id == ContactId)
		{
			v = true;
		}
		
		return v;
	}
}

/// <summary>
/// Definitions whose FieldType is GroupHeaders are left out, so a lookup for a header's parent type
/// and index finds nothing.
/// </summary>
class CustomFieldDefinitionCache_ByParentTypeByFieldIndex : AsyncDictionary<(CustomFieldDefinitionParentType ParentType, Int64 FieldIndex), CustomFieldDefinition>
{
	public required CustomFieldDefinitionCache Cache { protected get; init; }
	
	protected override (CustomFieldDefinitionParentType ParentType, Int64 FieldIndex) GetId(CustomFieldDefinition Input)
	{
		return (Input.ParentType, Input.FieldIndex);
	}
	
	protected override IAsyncEnumerable<CustomFieldDefinition> GetValuesAsync()
	{
		return Cache.Values.Where(x => (x.FieldType != CustomFieldDefinitionType.GroupHeaders)).ToAsyncEnumerable();
	}
}
