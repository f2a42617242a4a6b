namespace UniversalMigrator.Extract.EDocs.Legacy;

/// <summary>
/// The EDocs database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ DocumentContent.ListAsync },
		{ DocumentContentIsFolder.ListAsync },
		{ DocumentFileVersion.ListAsync },
		{ DocumentFileVersionPath.ListAsync },
		{ DocumentFolderItem.ListAsync },
		{ FileType.ListAsync },
		{ Matter.ListAsync },
		{ Office.ListAsync },
		{ UsedMatterIdReference.ListAsync },
		{ User.ListAsync },
		{ UserCategory.ListAsync },
		{ UserCategoryParticipatingUser.ListAsync },
	};

	/// <summary>
	/// The entries of one matter.
	/// </summary>
	public IAsyncEnumerable<DocumentContent> ListDocumentContentAsync(long MatterId) => ListAsync<DocumentContent>().Where(x => x.MatterId == MatterId);

	/// <summary>
	/// The versions of one document.
	/// </summary>
	public IAsyncEnumerable<DocumentFileVersion> ListDocumentFileVersionAsync(long DocNumber) => ListAsync<DocumentFileVersion>().Where(x => x.DocNumber == DocNumber);

	/// <summary>
	/// The path parts of the versions of one document.
	/// </summary>
	public IAsyncEnumerable<DocumentFileVersionPath> ListDocumentFileVersionPathAsync(long DocNumber) => ListAsync<DocumentFileVersionPath>().Where(x => x.DocNumber == DocNumber);
}
