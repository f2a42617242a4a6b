using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Extract.IxroNo;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents;

/// <summary>
/// Represents a <see cref="FolderJson"/> that can be exported to the file system.
/// </summary>
internal record FolderExportItem : FileSystemExportItem
{
	/// <summary>
	/// Gets the <see cref="FolderJson"/>.
	/// </summary>
	/// <value>The <see cref="FolderJson"/>.</value>
	public FolderJson Folder { get; init; } = null!;
}
