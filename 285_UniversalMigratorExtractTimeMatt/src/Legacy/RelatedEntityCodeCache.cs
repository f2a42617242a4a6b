namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// Codes of related entity roles, keyed by string id.
/// </summary>
internal class RelatedEntityCodeCache : LegacyDatabaseDictionary<LegacyDatabase, string, Code>
{
	protected override IAsyncEnumerable<Code> GetValuesAsync() => base.GetValuesAsync().Where(x => x.Type == RecordTypes.RelatedEntity);
}
