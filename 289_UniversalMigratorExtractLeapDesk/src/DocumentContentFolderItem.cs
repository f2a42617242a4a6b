/*
 * A folder placed in a matter's folder tree, carrying the folder beside the inherited matter and
 * path.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Folder = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Folder;

internal record DocumentContentFolderItem : DocumentContentItem
{
    public required Folder Folder { get; init; }
}
