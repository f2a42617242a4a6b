namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

/// <summary>
/// Declares a LegacyDatabaseDictionary of Legacy.Contact records keyed by string.
/// </summary>
class ContactCache() : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.Contact>();
