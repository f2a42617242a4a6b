namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;

/// <summary>
/// The trust accounting database: the readers of the record types that the caches and agents list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Bank.ListAsync },
		{ Contact.ListAsync },
		{ Matter.ListAsync },
		{ TrustAccountBalance.ListAsync },
		{ User.ListAsync },
	};
}
