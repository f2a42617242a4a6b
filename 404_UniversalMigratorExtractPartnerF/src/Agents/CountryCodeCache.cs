namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

/// <summary>
/// Declares a LegacyDatabaseDictionary of Legacy.CountryCode records keyed by string.
/// </summary>
internal class CountryCodeCache() : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.CountryCode>();
