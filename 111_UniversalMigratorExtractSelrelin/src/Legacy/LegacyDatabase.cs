namespace UniversalMigrator.Extract.Selrelin.Legacy;

/// <summary>
/// The Selrelin database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Activity.ListAsync },
		{ Contact.ListAsync },
		{ FileSystemFile.ListAsync },
		{ FileSystemFolder.ListAsync },
		{ Matter.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ Picklist.ListAsync },
		{ User.ListAsync },
	};

	/// <summary>
	/// The options of one picklist; each carries the id it was asked for.
	/// </summary>
	public IAsyncEnumerable<PicklistOption> ListPicklistOptionsAsync(string PicklistId, CancellationToken Token = default)
		=> PicklistOption.ListAsync(Connection.ConnectionString, Connection.ConnectionType, PicklistId, Token);
}
