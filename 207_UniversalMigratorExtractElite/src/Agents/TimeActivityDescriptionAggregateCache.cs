/*
 * Pairs a long-keyed legacy database cache of time activity descriptions with a
 * DescriptionAggregateCache built over that cache type.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class TimeActivityDescriptionAggregateCache : DescriptionAggregateCache<TimeActivityDescriptionCache, TimeActivityDescription>;

class TimeActivityDescriptionCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeActivityDescription>;
