/*
 * Finds or creates folder chains under a workspace or folder in a library, and lists a container's
 * child folders. FindOrCreateFolderAsync walks a path one segment at a time. For each segment it
 * reuses a child folder with the same name, or creates one and descends into it. The
 * CachedFindOrCreateFolderAsync overloads run the same walk, but remember each resolved segment in
 * a shared in-memory cache. A pool of async locks, keyed by parent container, is also shared, so
 * concurrent callers recheck before creating a folder.
 */
using System.Collections.Immutable;
using System.Data;
using Microsoft.Extensions.Caching.Memory;

namespace UniversalMigrator.Connectivity.IManageWork;

public class ContainerItemEndpoint : Endpoint
{
	/// <summary>
	/// Maps (customer, library, parent type, parent id, segment name) to the folder found or
	/// created for that segment.
	/// </summary>
	MemoryCache FindOrCreateCache { get; }

	AsyncLockPool<string> FindOrCreateLockPool { get; } = new AsyncLockPool<string>();

	public ContainerItemEndpoint()
	{
		// Each entry is given size 1, so the 1024 limit caps the cache at 1024 resolved segments;
		// expired entries are scanned for once a minute.
		var cache_opts = new MemoryCacheOptions() { SizeLimit = 1024, ExpirationScanFrequency = TimeSpans.OneMinute, };
		FindOrCreateCache = new MemoryCache(cache_opts);
	}

	/// <summary>
	/// An empty path returns the root unchanged. For ["A","B"] under workspace W it resolves A
	/// under W, then B under A, and returns B.
	/// </summary>
	public async Task<(WsType Type, string Id)> CachedFindOrCreateFolderAsync(long CustomerId, string Library, WsType Root_Type, string Root_Id, ImmutableArray<string> Path, CancellationToken Token = default)
	{
		var Parent_Type = Root_Type;
		var Parent_Id = Root_Id;

		foreach (var PathPart in Path)
		{
			(Parent_Type, Parent_Id) = await CachedFindOrCreateFolderAsync(CustomerId, Library, Parent_Type, Parent_Id, PathPart, Token);
		}
		return (Parent_Type, Parent_Id);
	}

	public async Task<(WsType Type, string Id)> CachedFindOrCreateFolderAsync(long CustomerId, string Library, WsType Root_Type, string Root_Id, string PathPart, CancellationToken Token = default)
	{
		// The tuple key compares the name exactly; a miss runs the uncached lookup-or-create for
		// this single segment.
		return await FindOrCreateCache.GetOrCreateAsync((CustomerId, Library, Root_Type, Root_Id, PathPart), async (x) =>
				{
					// A size must be set on every entry because the cache has a SizeLimit;
					// MemoryCache throws on unsized entries otherwise.
					x.SetSize(1);
					return await FindOrCreateFolderAsync(CustomerId, Library, Root_Type, Root_Id, [PathPart], Token);
				}
		);
	}

	string GetLockKey(long CustomerId, string Library, WsType Root_Type, string Root_Id)
	{
		// Upper-casing makes keys that differ only in letter case share one lock.
		return $"{CustomerId}|{Library}|{Root_Type}|{Root_Id}".ToUpperInvariant();
	}
	/// <summary>
	/// Same walk as the cached overload, but it queries the server for every segment.
	/// </summary>
	public async Task<(WsType Type, string Id)> FindOrCreateFolderAsync(long CustomerId, string Library, WsType Root_Type, string Root_Id, ImmutableArray<string> Path, CancellationToken Token = default)
	{
		var Parent_Type = Root_Type;
		var Parent_Id = Root_Id;

		foreach (var PathPart in Path)
		{
			//look for existing
			var Existing = await GetChildrenQuery(CustomerId, Library, Parent_Type, Parent_Id)
				.Where(x => x.WsType == WsType.Folder)
				.Where(x => x.Name.AsText().Equals(PathPart))
				.FirstOrDefaultAsync(Token);

			// Fast path: a matching folder already exists, so no lock is taken.
			if (Existing is not null)
			{
				Parent_Type = Existing.WsType;
				Parent_Id = Existing.Id;
				continue;
			}

			{
				//add within a lock so we don't create multiples
				var LockKey = GetLockKey(CustomerId, Library, Parent_Type, Parent_Id);
				// Another caller may have created the folder between the first query and taking
				// the lock. So the lookup is repeated under the lock, and only a still-missing
				// folder is created.
				using var Lock = await FindOrCreateLockPool.LockAsync(LockKey, Token);

				Existing ??= await GetChildrenQuery(CustomerId, Library, Parent_Type, Parent_Id)
					.Where(x => x.WsType == WsType.Folder)
					.Where(x => x.Name.AsText().Equals(PathPart))
					.FirstOrDefaultAsync(Token);

				if (Existing is not null)
				{
					Parent_Type = Existing.WsType;
					Parent_Id = Existing.Id;
					continue;
				}

				// New folders are created with private default security.
				var AddFolder = new AddFolderCommand()
				{
					Name = PathPart,
					Default_Security = "Private",
				};
				var AddFolderResult = await ApiClient.DocumentFolder.AddAsync(CustomerId, Library, Parent_Type, Parent_Id, AddFolder, Token);
				// Creation must yield a folder to descend into; a null result aborts the whole
				// walk.
				if (AddFolderResult is null)
					throw new InvalidOperationException();

				Parent_Type = AddFolderResult.WsType;
				Parent_Id = AddFolderResult.Id;
			}
		}
		return (Parent_Type, Parent_Id);
	}

	public ContainerItemListQuery<ProfileSummaryJson> GetChildrenQuery(long CustomerId, string Library, WsType Container_Type, string Container_Id)
	{
		return GetChildrenQuery<ProfileSummaryJson>(CustomerId, Library, Container_Type, Container_Id);
	}

	public ContainerItemListQuery<T> GetChildrenQuery<T>(long CustomerId, string Library, WsType Container_Type, string Container_Id) where T : IHasId<string>
	{
		return new ContainerItemListQuery<T>()
		{
			Endpoint = this,
			CustomerId = CustomerId,
			Library = Library,
			Container_Type = Container_Type,
			Container_Id = Container_Id,
		};
	}

	internal Task<ImmutableArray<T>> GetChildrenAsync<T>(long CustomerId, string Library, WsType Container_Type, string Container_Id, PageFilter Filter, CancellationToken Token)
	{
		var SkipArg = Filter.ToSkipFilter();
		return GetChildrenAsync<T>(CustomerId, Library, Container_Type, Container_Id, SkipArg, Token);
	}
	internal Task<ImmutableArray<T>> GetChildrenAsync<T>(long CustomerId, string Library, WsType Container_Type, string Container_Id, SkipFilter Filter, CancellationToken Token)
	{
		var args = new[]
		{
			("skip", ArgRequests.GetOffset(Filter.Skip)),
			("limit", ArgRequests.GetLimit(Filter.Take)),
			("total", Total(Filter.Skip)),
		};

		string Url;
		// Only folders and workspaces can be listed; any other container type throws
		// NotImplementedException.
		switch (Container_Type)
		{
			case WsType.Folder: Url = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Container_Id}/folders", args); break;
			case WsType.Workspace: Url = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/workspaces/{Container_Id}/folders", args); break;
			default: throw new NotImplementedException();
		}
		return GetListAsync<T>(ApiClient.DefaultSender, Url, Token);
	}

}
