namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// The firms' custom text label sets, by id.
/// </summary>
internal class CustomTextLabelCache : LegacyDatabaseDictionary<LegacyDatabase, long, CustomTextLabel>
{
}
