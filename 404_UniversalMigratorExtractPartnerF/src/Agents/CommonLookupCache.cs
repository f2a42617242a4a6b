/*
 * Declares a LegacyDatabaseDictionary of Legacy.CommonLookup records keyed by long, plus two
 * AsyncLookup views built from it that index the same records by a different key.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class CommonLookupCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.CommonLookup>();

/// <summary>
/// Keys each record by LookupName alone; the next view narrows this by pairing it with LookupKey.
/// </summary>
class CommonLookupCache_ByLookupName : AsyncLookup<Legacy.LookupName, Legacy.CommonLookup, Legacy.CommonLookup>.FromQuery<CommonLookupCache>
{
	protected override Legacy.LookupName GetId(Legacy.CommonLookup Input) => Input.LookupName;
}

class CommonLookupCache_ByLookupNameByLookupKey : AsyncLookup<(Legacy.LookupName LookupName, string LookupKey), Legacy.CommonLookup, Legacy.CommonLookup>.FromQuery<CommonLookupCache>
{
	protected override (Legacy.LookupName LookupName, string LookupKey) GetId(Legacy.CommonLookup Input) => (Input.LookupName, Input.LookupKey);
}
