/*
 * Finds where each page of one document lives on disk by trying every source root in order, then
 * packages the outcome as immutable maps and lookups. Create takes the document's pages from the
 * page cache and keeps the first root whose computed path exists. It splits the hits into PDF and
 * TIF maps, plus maps keyed by source path id. Pages with no existing file are kept together with
 * every path that was tried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Immutable;

using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Extract.Dorbevio.Agents;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;
internal record DocumentSourceResult : DisplayRecord
{
	public required DocumentFile Document { get; init; }

	public required ImmutableArray<Page> PageList { get; init; }

	/// <summary>
	/// Keyed by the page's FileSystemSourcePathId; when several pages share an id, the path of the
	/// last page resolved is kept.
	/// </summary>
	public required ImmutableDictionary<long, string> FileSystemSourcePaths_Pdf { get; init; }
	public required ImmutableDictionary<long, string> FileSystemSourcePaths_Tif { get; init; }

	public required ImmutableDictionary<Page, string> PageMap { get; init; }
	public required ImmutableDictionary<Page_Pdf, string> PageMap_Pdf { get; init; }
	public required ImmutableDictionary<Page_Tif, string> PageMap_Tif { get; init; }
	public required ImmutableDictionary<Page, ImmutableArray<string>> PageMap_Missing { get; init; }
	/// <summary>
	/// A lookup rather than a dictionary because several pages can resolve to the same file path.
	/// </summary>
	public required ILookup<string, Page> PathToPage { get; init; }
	public required ILookup<string, Page_Pdf> PathToPage_Pdf { get; init; }
	public required ILookup<string, Page_Tif> PathToPage_Tif { get; init; }

	public static DocumentSourceResult Create(DocumentFile Document, PageCache PageCache, ImmutableArray<DocumentContentSourceRoot> SourceRoots)
	{
		var documentId = Document.Id;
		// A document absent from the cache yields no pages and therefore an empty result.
		var pageList = PageCache.ByDocument.GetValueOrDefault(documentId, ImmutableArray<Page>.Empty);

		var pageMap = new Dictionary<Page, string>();
		var pageMap_Missing = new Dictionary<Page, List<string>>();

		var pageMap_Pdf = new Dictionary<Page_Pdf, string>();
		var pageMap_Tif = new Dictionary<Page_Tif, string>();
		var fileSystemSourcePaths_Pdf = new Dictionary<long, string>();
		var fileSystemSourcePaths_Tif = new Dictionary<long, string>();

		var existsCache = new FileExistsCache();
		foreach (var page in pageList)
		{
			var found = false;
			var searchPaths = new List<string>();

			foreach (var SourceRoot in SourceRoots)
			{
				var sourcePath = PagePaths.Get(page, SourceRoot);

				// A failing existence check is swallowed and counts as not found, so the search
				// moves to the next root.
				try
				{
					if (existsCache.Exists(sourcePath)) found = true;
				}
				catch (Exception ex) { ex.Ignore(); }

				if (found)
				{
					if (page is Page_Pdf page_pdf) 
					{
						pageMap_Pdf[page_pdf] = sourcePath;
						fileSystemSourcePaths_Pdf[page_pdf.FileSystemSourcePathId] = sourcePath;
					}
					else if (page is Page_Tif page_tif)
					{
						pageMap_Tif[page_tif] = sourcePath;
						fileSystemSourcePaths_Tif[page_tif.FileSystemSourcePathId] = sourcePath;
					}
					else
					{
						// Only PDF and TIF pages can be resolved; any other page type keeps
						// searching and ends up in the missing map, even when its file exists.
						found = false;
					}
				}

				if (found)
				{
					pageMap[page] = sourcePath;
					// The first matching root wins, and its path is not added to searchPaths.
					break;
				}

				searchPaths.Add(sourcePath);
			}

			if(!found)
			{
				// searchPaths lists the failed paths in root order; with no roots it is empty.
				pageMap_Missing[page] = searchPaths;
				continue;
			}
		}

		var pathToPage = pageMap.ToLookup(x => x.Value, x => x.Key);
		var pathToPage_Pdf = pageMap_Pdf.ToLookup(x => x.Value, x => x.Key);
		var pathToPage_Tif = pageMap_Tif.ToLookup(x => x.Value, x => x.Key);

		return new DocumentSourceResult()
		{
			Document = Document,
			PageList = pageList,
			PageMap = pageMap.ToImmutableDictionary(),
			PageMap_Pdf = pageMap_Pdf.ToImmutableDictionary(),
			PageMap_Tif = pageMap_Tif.ToImmutableDictionary(),
			PageMap_Missing = pageMap_Missing.ToImmutableDictionary(x => x.Key, x => x.Value.ToImmutableArray()),
			FileSystemSourcePaths_Pdf = fileSystemSourcePaths_Pdf.ToImmutableDictionary(),
			FileSystemSourcePaths_Tif = fileSystemSourcePaths_Tif.ToImmutableDictionary(),
			PathToPage = pathToPage,
			PathToPage_Pdf = pathToPage_Pdf,
			PathToPage_Tif = pathToPage_Tif,
		};
	}
}
