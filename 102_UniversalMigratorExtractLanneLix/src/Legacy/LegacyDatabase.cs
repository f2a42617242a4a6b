namespace UniversalMigrator.Extract.LanneLix.Legacy;

/// <summary>
/// The LanneLix database: the readers of the record types that the caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Client.ListAsync },
		{ LawyerUser.ListAsync },
		{ User.ListAsync },
	};
}
