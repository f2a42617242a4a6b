/*
 * Names a dictionary of ContactAddress values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ContactAddressCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactAddress>;
