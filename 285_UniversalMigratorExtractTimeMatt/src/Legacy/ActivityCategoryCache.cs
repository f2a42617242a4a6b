/*
 * Caches activity categories from the legacy database and offers a second lookup over them keyed
 * by reference code.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal class ActivityCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, ActivityCategory>
{

}

internal class ActivityCategoryCache_ByReferenceCode : AsyncLookup<string, ActivityCategory, ActivityCategory>.FromQuery<ActivityCategoryCache>
{
	protected override string GetId(ActivityCategory Input) => Input.ReferenceCode;
	/// <summary>
	/// Codes that differ only in letter case match.
	/// </summary>
	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
