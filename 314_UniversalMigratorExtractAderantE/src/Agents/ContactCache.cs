/*
 * Names a dictionary of Contact values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>;
