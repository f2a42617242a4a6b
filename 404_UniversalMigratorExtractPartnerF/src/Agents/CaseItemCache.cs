/*
 * Declares a LegacyDatabaseDictionary of Legacy.CaseItem records keyed by long.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class CaseItemCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.CaseItem>();
