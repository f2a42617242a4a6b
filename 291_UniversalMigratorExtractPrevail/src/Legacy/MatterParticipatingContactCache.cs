/*
 * A string-keyed dictionary of MatterParticipatingContact values, bound to the LegacyDatabase
 * type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class MatterParticipatingContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterParticipatingContact>;
