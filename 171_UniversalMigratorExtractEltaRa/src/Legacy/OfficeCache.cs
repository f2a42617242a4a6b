namespace UniversalMigrator.Extract.EltaRa.Legacy;

/// <summary>
/// The offices by their subject text, which users and matters hold in place of the office id.
/// </summary>
internal class OfficeCache_BySubject : LegacyDatabaseLookup<LegacyDatabase, string, Office>
{
    protected override string GetId(Office Input) => Input.Subject;
}
