/*
 * Declares a LegacyDatabaseDictionary of Legacy.CaseStep records keyed by long.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class CaseStepCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.CaseStep>();
