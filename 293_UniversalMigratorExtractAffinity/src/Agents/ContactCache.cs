/*
 * Typed cache of legacy contact records, using a long key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class ContactCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.Contact>;
