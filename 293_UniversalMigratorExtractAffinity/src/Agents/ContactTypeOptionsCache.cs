/*
 * Typed cache of legacy contact type options, using a string key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class ContactTypeOptionsCache() : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.ContactTypeOptions>;
