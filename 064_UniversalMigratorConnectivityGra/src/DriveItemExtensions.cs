/*
 * Classifies drive items: an item with a Folder facet is a folder, any other non-null item is a
 * file, and a folder without a parent id is the root; null is none of these.
 */
using Microsoft.Graph;
using Microsoft.Graph.Core;
using Microsoft.Graph.Drives.Item.Items.Item;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions.Authentication;

namespace UniversalMigrator.Connectivity.Graph;

public static class DriveItemExtensions
{
    public static bool IsFolder(this DriveItem? This) => This is DriveItem x && x.Folder != null;

    public static bool IsFile(this DriveItem? This) => This is DriveItem x && x.Folder == null;

    public static bool IsRoot(this DriveItem? This) => This.IsFolder() && This!.ParentReference?.Id == null;
}
