namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// Codes of documents, keyed by string id.
/// </summary>
internal class DocumentCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, Code>
{
	protected override IAsyncEnumerable<Code> GetValuesAsync() => base.GetValuesAsync().Where(x => x.Type == RecordTypes.Document);
}
