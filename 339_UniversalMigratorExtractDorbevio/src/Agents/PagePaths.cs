/*
 * Builds source file paths for legacy pages from a root folder chosen by page type, and filters
 * path maps down to files that exist on disk.
 */
using System.Collections.Generic;
using System.IO;
using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Agents;

internal static class PagePaths
{
	public static string Get(Page This, DocumentContentSourceRoot Options)
	{
		var result = "";

		// Pages that are neither PDF nor TIF fall through and get an empty string.
		if (This is Page_Pdf pdf)
			result = Get(pdf, Options.Pdf_Root);

		else if (This is Page_Tif tif)
			result = Get(tif, Options.Tif_Root);

		return result;
	}

	public static string Get(Page This, string Root) => Legacy.FileSystem.FileName(Root, This.FileSystemSourcePathId, This.Extension);

	public static Dictionary<long, string> Get(IEnumerable<Page_Tif> This, string Root)
	{
		var result = new Dictionary<long, string>();

		foreach (var item in This)
		{
			var key = Get(item, Root);
			// The map is keyed by page id, so two pages that share an id leave only the later
			// one's path.
			result[item.DocumentPage.PageId] = key;
		}

		return result;
	}

	public static Dictionary<long, string> WhereFileExists(Dictionary<long, string> This)
	{
		var result = new Dictionary<long, string>();

		foreach (var (id, path) in This)
		{
			try
			{
				if (File.Exists(path))
					result[id] = path;
			}
			catch (System.Exception e)
			{
				e.Ignore();
			}
		}

		return result;
	}
}
