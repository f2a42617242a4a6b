/*
 * Id-keyed caches over LegacyDatabase for rate classes, their members and per-matter overrides,
 * which the rate class lookups index further.
 */
using UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Caching
{
    class RateClassCache : LegacyDatabaseDictionary<LegacyDatabase, long, RateClass> { }
    class RateClassMemberCache : LegacyDatabaseDictionary<LegacyDatabase, long, RateClassMember> { }
    class RateClassMatterOverrideCache : LegacyDatabaseDictionary<LegacyDatabase, long, RateClassMatterOverride> { }
}
