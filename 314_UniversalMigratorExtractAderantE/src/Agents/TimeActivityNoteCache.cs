/*
 * Names a dictionary of TimeActivityNote values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class TimeActivityNoteCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeActivityNote>;
