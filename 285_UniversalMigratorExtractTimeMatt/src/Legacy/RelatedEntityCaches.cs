namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// Links from matters to contacts, both the automatic and the specific ones.
/// </summary>
internal class MatterToContactRelatedEntityCache : LegacyDatabaseArray<LegacyDatabase, RelatedEntity>
{
	protected override IAsyncEnumerable<RelatedEntity> GetValuesAsync() => LegacyDb.ListRelatedEntityAsync(RecordTypes.Matter, RecordTypes.Contact);
}

/// <summary>
/// Links from matters to matters, both the automatic and the specific ones.
/// </summary>
internal class MatterToMatterRelatedEntityCache : LegacyDatabaseArray<LegacyDatabase, RelatedEntity>
{
	protected override IAsyncEnumerable<RelatedEntity> GetValuesAsync() => LegacyDb.ListRelatedEntityAsync(RecordTypes.Matter, RecordTypes.Matter);
}
