using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro;

/// <summary>
/// The LandeTro database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Address.ListAsync },
		{ Client.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentFile.ListAsync },
		{ DocumentFileVersion.ListAsync },
		{ Matter.ListAsync },
		{ Office.ListAsync },
		{ User.ListAsync },
	};
}
