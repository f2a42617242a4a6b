/*
 * Defines a long-keyed Gender dictionary and a lookup, fed from GenderCache, that finds genders by
 * ReferenceCode.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

using Gender = Legacy.Gender;

internal class GenderCache : LegacyDatabaseDictionary<LegacyDatabase, long, Gender>;

internal class GenderCache_ByReferenceCode : AsyncLookup<string, Gender, Gender>.FromQuery<GenderCache>
{
    protected override string GetId(Gender Input) => Input.ReferenceCode;
    /// <summary>
    /// Matching ignores case, so 'm' and 'M' find the same Gender.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
