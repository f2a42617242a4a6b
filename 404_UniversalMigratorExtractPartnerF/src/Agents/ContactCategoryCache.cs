namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

/// <summary>
/// Declares a LegacyDatabaseDictionary of Legacy.ContactCategory records keyed by long.
/// </summary>
class ContactCategoryCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.ContactCategory>();
