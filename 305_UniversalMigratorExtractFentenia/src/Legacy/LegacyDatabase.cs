namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

/// <summary>
/// The Fentenia accounting database: the readers of the record types that the agents and caches
/// list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ ClientMatter.ListAsync },
		{ PracticeArea.ListAsync },
		{ User.ListAsync },
	};
}
