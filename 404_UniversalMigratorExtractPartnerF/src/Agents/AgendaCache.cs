/*
 * Declares a LegacyDatabaseDictionary of Legacy.Agenda records keyed by long.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class AgendaCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.Agenda>();
