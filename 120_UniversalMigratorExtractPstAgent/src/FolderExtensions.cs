/*
 * Yields a PST folder's direct contents as one lazy sequence typed as object.
 */
using Independentsoft.Pst;
using UniversalMigrator;
using UniversalMigrator.Agents;
using System.Collections;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Pst.Agents;

internal static class FolderExtensions
{
	public static IEnumerable<object> GetChildren(this Folder This)
	{
		// Subfolders come first, then items; neither list is fetched until enumeration starts.
		var folders = This.GetFolders();
		foreach (var folder in folders) yield return folder;
		var items = This.GetItems();
		foreach (var item in items) yield return item;
	}
}
