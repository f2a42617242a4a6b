/*
 * Export item for a folder, adding the folder's NevJson.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record FolderExportItem : FileSystemExportItem
{
    public NevJson Folder { get; init; } = new();
}
