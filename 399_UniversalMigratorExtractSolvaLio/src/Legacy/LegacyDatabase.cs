namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The SolvaLio database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Contact.ListContactsAsync },
		{ DocumentFile.ListAsync },
		{ ExpenseActivity.ListAsync },
		{ ExpenseActivityTemplate.ListAsync },
		{ Invoice.ListAsync },
		{ PracticeArea.ListAsync },
		{ RateClass.ListAsync },
		{ RateClassUser.ListAsync },
		{ TaskEntry.ListAsync },
		{ TimeActivity.ListAsync },
		{ User.ListAsync },
	};
}
