/*
 * Walks a folder's ancestry through the lazy cache. GetFolderParentsAsync yields the folder itself
 * and then each parent in turn. GetFolderStackAsync reverses that sequence so the topmost folder
 * found comes first.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class LazyDocumentFolderCacheExtensions
{
	public static IAsyncEnumerable<DocumentFolder> GetFolderStackAsync(this LazyDocumentFolderCache This, long FolderId, CancellationToken Token = default(CancellationToken))
	{
		// Reverse must read the whole parent chain before it can yield anything.
		return GetFolderParentsAsync(This, FolderId, Token).Reverse();
	}

	public static async IAsyncEnumerable<DocumentFolder> GetFolderParentsAsync(this LazyDocumentFolderCache This, long FolderId, [EnumeratorCancellation] CancellationToken Token = default(CancellationToken))
	{
		// Each visited id is recorded, so a parent cycle ends the walk instead of looping. For
		// example, a folder that is its own parent is yielded once.
		HashSet<long> FolderIds = new HashSet<long>();
		long? NextId = FolderId;
		while (NextId.HasValue && FolderIds.Add(NextId.GetValueOrDefault()))
		{
			DocumentFolder Folder = await This.GetAsync(NextId.Value, Token).DefaultAwait();
			// An id the cache cannot resolve ends the walk quietly. Folders already yielded are
			// kept.
			if (Folder == null)
			{
				break;
			}
			yield return Folder;
			NextId = Folder.ParentId;
		}
	}
}
