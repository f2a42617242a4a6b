/*
 * Names a dictionary of ContactAddressType values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ContactAddressTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, ContactAddressType>;
