namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// Codes from the legacy database, grouped by the record type they belong to.
/// </summary>
internal class TypeToCodeCache : LegacyDatabaseLookup<LegacyDatabase, string, Code>
{
	protected override string GetId(Code Input) => Input.Type;
}
