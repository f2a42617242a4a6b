/*
 * A string-keyed dictionary of Ledger_Related_Matter values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class LedgerRelatedMatterCache: LegacyDatabaseDictionary<LegacyDatabase, string, Ledger_Related_Matter>;
