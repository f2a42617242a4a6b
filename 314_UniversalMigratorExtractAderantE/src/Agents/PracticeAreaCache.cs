/*
 * Names a dictionary of PracticeArea values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, string, PracticeArea>;
