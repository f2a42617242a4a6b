/*
 * Builds CachableQuery objects that pair a filter expression over a storage type with an optional
 * cache key; a query built without a key carries a null CacheKey. Id-based queries sort the ids,
 * so the same set in any order yields the same key. Folder-child queries put the folder id and
 * both flags into the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace CYNOVIA.Clio.Caching.Operations;

public static class CachableQueries
{
	public static CachableQuery<TStorage> FromQuery<TStorage>(Expression<Func<TStorage, bool>> Expression, String? CacheKey = null) =>
		new CachableQuery<TStorage>() { Expression = Expression, CacheKey = CacheKey };

	public static CachableQuery<TStorage> Items<TKey, TStorage>(IEnumerable<TKey> Ids, String? Prefix = null)
		where TStorage : StorageBase<TKey>
	{
		// Sorting makes the key depend only on the set of ids. For example, ids 7, 3, 5 and ids 5,
		// 3, 7 both give count 3, first 3 and last 7. The same sorted list is also captured by the
		// filter expression below.
		var Values = Ids.Order().ToList();
		String? Key = null;

		// With no prefix no key is built, so the query carries no cache key, as the id-list
		// lookups in CachedTableOperation rely on.
		if (Prefix != null)
		{
			var KeyItems = new List<String> { Prefix, $"{Values.Count}" };

			if (Values.Count > 0)
			{
				KeyItems.Add($"{Values.First()}");
				KeyItems.Add($"{Values.Last()}");
			}

			Key = KeyItems.JoinSeparator(1);
		}

		return new CachableQuery<TStorage>() { Expression = x => Values.Contains(x.Id), CacheKey = Key };
	}

	public static CachableQuery<TStorage> Item<TKey, TStorage>(TKey Id)
		where TStorage : StorageBase<TKey> =>
		Items<TKey, TStorage>([Id], $"__ITEM_{Id}");

	public static CachableQuery<TStorage> All<TStorage> ()
		where TStorage : class =>
		new CachableQuery<TStorage>() { Expression = x => true, CacheKey = "__ALL" };

	public static CachableQuery<TStorage> ChildItems<TStorage, TJson>(Int64 FolderId, Boolean Include_Active = true, Boolean Include_Deleted = false)
		where TStorage : FileSystemEntryStorageBase<TJson>
		where TJson : FileSystemEntryJson<TJson>
	{
		var CacheKey = new List<String?>
		{
			"ChildDocuments",
			$"{FolderId}",
			$"{Include_Active}",
			$"{Include_Deleted}"
		}
		.JoinUnderscore();

		// A row matches only if it sits under FolderId and its Deleted_At fits an enabled flag;
		// with both flags false, nothing matches.
		return new CachableQuery<TStorage>()
		{
			Expression = x =>
				x.Parent_Id == FolderId
				&& (false
					|| (Include_Active && x.Deleted_At == null)
					|| (Include_Deleted && x.Deleted_At != null)),
			CacheKey = CacheKey
		};
	}

	public static CachableQuery<DocumentStorage> ChildDocuments(Int64 FolderId, Boolean Include_Active = true, Boolean Include_Deleted = false) =>
		ChildItems<DocumentStorage, DocumentJson>(FolderId, Include_Active, Include_Deleted);

	public static CachableQuery<FolderStorage> ChildFolders(Int64 FolderId, Boolean Include_Active = true, Boolean Include_Deleted = false) =>
		ChildItems<FolderStorage, FolderJson>(FolderId, Include_Active, Include_Deleted);
}
