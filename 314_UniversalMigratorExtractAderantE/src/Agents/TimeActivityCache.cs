/*
 * Names a dictionary of TimeActivity values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class TimeActivityCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeActivity>;
