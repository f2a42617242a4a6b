namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// The NorveVex database: the readers of the record types that the caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Contact.ListAsync },
		{ CustomPicklistItem.ListAsync },
		{ CustomPicklistLabel.ListAsync },
		{ CustomTextLabel.ListAsync },
		{ MatterType.ListAsync },
		{ User.ListAsync },
	};
}
