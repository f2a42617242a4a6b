/*
 * Names a dictionary of User values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>;
