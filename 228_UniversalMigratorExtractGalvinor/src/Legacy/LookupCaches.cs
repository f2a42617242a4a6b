/*
 * Declares typed caches over legacy tables bound to LegacyDatabase, plus secondary lookups that
 * re-key a primary cache by another field. Each lookup names its source cache as the FromQuery
 * type argument and supplies the key it indexes by.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy
{
/// <summary>
/// The key is the triple of class, type and code string, so one code string can appear under
/// different classes or types.
/// </summary>
internal class CodeCache : LegacyDatabaseDictionary<LegacyDatabase, (CodeClass CodeClass, CodeType CodeType, string Code), Code> { }
internal class CustomFieldDefinitionCache : LegacyDatabaseArray<LegacyDatabase, CustomFieldDefinition> { }
internal class CustomFieldDefinitionCache_Default : AsyncValue<CustomFieldDefinition>.FromQuery<CustomFieldDefinitionCache>
{
	/// <summary>
	/// Takes the first definition in Query.Values whose CLLSav is not blank. If none qualifies,
	/// FirstOrDefault returns the type's default.
	/// </summary>
	protected override async Task<CustomFieldDefinition> GetValueAsync () =>
		Query.Values.Where (x => x.CLLSav.IsNotBlank ()).FirstOrDefault ();
}

internal class CalendarCodeCache : LegacyDatabaseDictionary<LegacyDatabase, (CalendarCodeType CalendarCodeType, CalendarEntryMor CalendarCategory, string Code), CalendarCode> { }

internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, string, Client> { }
internal class ClientCache_ByReferenceCode : AsyncLookup<string, Client, Client>.FromQuery<ClientCache> { protected override string GetId (Client Input) => Input.ReferenceCode; }

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, Matters> { }
/// <summary>
/// Keys matters by the pair (client reference code, matter reference code), so a lookup must supply
/// both.
/// </summary>
internal class MatterCache_ByReferenceCode : AsyncLookup<(string, string), Matters, Matters>.FromQuery<MatterCache> { protected override (string, string) GetId (Matters Input) => (Input.ClientReferenceCode, Input.MatterReferenceCode); }

internal class CalendarDescriptionCache : LegacyDatabaseDictionary<LegacyDatabase, string, CalendarDescription> { }

internal class ArTransactionCache : LegacyDatabaseDictionary<LegacyDatabase, string, ArTransaction> { }
internal class ArTransactionCache_ByBillingReferenceCode : AsyncLookup<string, ArTransaction, ArTransaction>.FromQuery<ArTransactionCache> { protected override string GetId (ArTransaction Input) => Input.BillingReferenceCode; }
}
