/*
 * Wraps an ApiClient so that repeated lookups of cabinets, attribute data, workspaces, child
 * listings and containers can be answered from memory. Simple list and get-or-add calls go through
 * CachedOperation instances, and the ones gathered in Operations can be cleared together. Lookups
 * of a container by id and of a child by name use two MemoryCache instances, each guarded by a
 * per-key async lock. The delete methods call ClearCacheAsync afterward. Containers_GetOrAddAsync
 * walks a path one name at a time and creates missing containers through a retry loop that handles
 * conflict and bad-request replies.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Caching.Memory;
using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.NetDocuments;

public partial class
	ApiClientCaching:
	Endpoint,
	ICachedOperation
{
	public
		CabinetEndpointCached
		Cabinet
	{
		get;
	}

	public
		CabinetAttributeEndpointCached
		CabinetAttribute
	{
		get;
	}

	public
		AttributeDefinitionEndpointCached
		AttributeDefinition
	{
		get;
	}

	public
		CachedOperation<WorkspaceGetOrAddRequest, EntityResponseJson>
		Workspace_GetOrAdd
	{ get; }

	public CachedOperation<string, ImmutableDictionary<string, NevJson>> Container_ListChildContainers { get; }

	public CachedOperation<string, ImmutableDictionary<string, NevJson>> Container_ListChildDocuments { get; }

	private ImmutableArray<ICachedOperation> Operations { get; }

	/// <summary>
	/// Clears only the operations registered in Operations. Compact(1.0) then evicts 100% of the
	/// entries from both memory caches.
	/// </summary>
	public async Task ClearCacheAsync()
	{
		foreach (var Item in Operations)
		{
			await Item.ClearCacheAsync();
		}

		GetItemByIdCache.Compact(1.0);
		GetChildByNameCache.Compact(1.0);
	}

	public ApiClientCaching(ApiClient Client) : base(Client)
	{
		Workspace_GetOrAdd = new(x => ApiClient.Workspace.GetOrAddAsync(x));

		// Lists the containers matching the folder extension, keeps only direct children of x and
		// keys them by EnvId. A duplicate EnvId would make ToImmutableDictionary throw. Keys are
		// compared with EnvIdComparers.StringComparer.
		Container_ListChildContainers = new(async x =>
		{
			var Request = new ContainerListRequest { EnvId = x, Filter = "*" + NdFileExtensions.Folder, FilterType = FilterType.Include };

			var Results = await ApiClient.Container.ListAsync(Request).ToListAsync();

			var ret = Results
				.Where(Child => Child.IsDirectChildOf(x))
				.ToImmutableDictionary(c => c.EnvId);

			return ret;

		}, EnvIdComparers.StringComparer);

		// Runs the same listing with the folder pattern excluded, then drops any child whose Ext
		// is in NdFileExtensions.All, so only direct child documents remain.
		Container_ListChildDocuments = new(async x =>
		{
			var Request = new ContainerListRequest { EnvId = x, Filter = "*" + NdFileExtensions.Folder, FilterType = FilterType.Exclude };

			var Results = await ApiClient.Container.ListAsync(Request).ToListAsync();

			var ret =
				Results
					.ToImmutableList()
					.Where(c => !NdFileExtensions.All.Contains(c.Attributes.Ext))
					.Where(Child => Child.IsDirectChildOf(x))
					.ToImmutableDictionary(@as => @as.EnvId);

			return ret;
		}, EnvIdComparers.StringComparer);

		Cabinet = new(ApiClient.Cabinet);
		CabinetAttribute = new(ApiClient.CabinetAttribute);
		AttributeDefinition = new(ApiClient.AttributeDefinition);

		// Only these five operations are reached by ClearCacheAsync.
		Operations =
		[
			Cabinet.Get,
			Cabinet.List,
			Container_ListChildContainers,
			Container_ListChildDocuments,
			Workspace_GetOrAdd,
		];
	}


	public async Task Containers_DeleteAsync(ContainerDeleteRequest Request, CancellationToken Token = default)
	{
		// The finally block clears the caches even when the delete throws; the exception still
		// reaches the caller.
		try
		{
			await ApiClient.Container.DeleteAsync(Request, Token);
		}
		finally
		{
			await ClearCacheAsync();
		}
	}

	public async Task Documents_DeleteAsync(DocumentDeleteRequest Request, CancellationToken Token = default)
	{
		try
		{
			await ApiClient.Document.DeleteAsync(Request, Token);
		}
		finally
		{
			await ClearCacheAsync();
		}
	}

	/// <summary>
	/// Resolves Request.Path under Request.ParentEnvId one segment at a time. For Path ["A","B"] it
	/// fetches the root, gets or adds A under it, then gets or adds B under A, and returns B.
	/// AddFirst keeps the newest container at First, so an empty Path returns the root.
	/// </summary>
	public async Task<NevJson> Containers_GetOrAddAsync(ContainerGetOrAddRequest Request, CancellationToken Token = default)
	{
		var SearchPath = new LinkedList<NevJson>();
		var Root = await Containers_GetAsync(Request.ParentEnvId, Token);

		SearchPath.AddFirst(Root);

		foreach (var Name in Request.Path)
		{
			var Next = await Containers_GetOrAddAsync(SearchPath.First().EnvId, Name, Token);

			SearchPath.AddFirst(Next);
		}

		return SearchPath.First();
	}

	private AsyncLockPool<string> GetItemByIdLock { get; } = new();

	private MemoryCache GetItemByIdCache { get; } = new(new MemoryCacheOptions { SizeLimit = 1000, ExpirationScanFrequency = TimeSpans.OneMinute });

	public async Task<NevJson> Containers_GetAsync(string ParentEnvId, CancellationToken Token = default)
	{
		// The lock key is normalized so that differently formatted ids share one lock.
		// MemoryCache.GetOrCreateAsync does not itself prevent two concurrent factory runs for the
		// same key.
		var Normalized = EnvId.Normalize(ParentEnvId);

		using var Lock = await GetItemByIdLock.LockAsync(Normalized, Token);

		var ret =
			await GetItemByIdCache.GetOrCreateAsync(
				ParentEnvId,
				async x =>
				{
					// Because SizeLimit is 1000, every entry must declare a size; a size of 1 caps
					// the cache at 1000 entries. Sliding expiration drops entries that go unused
					// for an hour.
					x.SetSize(1);
					x.SetSlidingExpiration(TimeSpans.OneHour);


					var Request = new ContainerGetRequest { EnvId = ParentEnvId };

					return await ApiClient.Container.GetAsync(Request, default, Token);
				});

		return ret;
	}

	private AsyncLockPool<(string, string)> GetChildByNameLock { get; } = new();

	private MemoryCache GetChildByNameCache { get; } = new(new MemoryCacheOptions { SizeLimit = 1000, ExpirationScanFrequency = TimeSpans.OneMinute });

	private async Task<NevJson> Containers_GetOrAddAsync(string ParentEnvId, string ChildName, CancellationToken Token = default)
	{
		var Normalized = EnvId.Normalize(ParentEnvId);

		// Upper-casing makes the lock ignore case, so names that differ only by case wait on the
		// same lock.
		var UpperCaseName = ChildName.ToUpperInvariant();

		using var Lock = await GetChildByNameLock.LockAsync((Normalized, UpperCaseName), Token);

		var ret =
			await GetChildByNameCache.GetOrCreateAsync(
				(ParentEnvId, ChildName),
				async x =>
				{
					x.SetSize(1);
					x.SetSlidingExpiration(TimeSpans.OneHour);
					return await Containers_GetOrAddInternalAsync(ParentEnvId, ChildName, Token);
				});

		return ret;
	}

	/// <summary>
	/// Calls get-or-add for one child name and waits 0.5 seconds between attempts. On 409 Conflict
	/// it pulls an EnvelopeId out of the error message and returns that container if it can be
	/// fetched. On 400 BadRequest it simply retries. Any other error is rethrown. The loop ends
	/// only on success, a fetched conflicting container, a rethrow, or cancellation of Token.
	/// </summary>
	private
		async
		Task<NevJson>
		Containers_GetOrAddInternalAsync(
			string ParentEnvId,
			string Child,
			CancellationToken Token = default)
	{
		NevJson? ret = null;

		var Request = new ContainerGetOrAddRequest
		{
			ParentEnvId = ParentEnvId,
			Path = [Child],
		};

		for (var TryAgain = true; TryAgain;)
		{
			Token.ThrowIfCancellationRequested();

			try
			{
				ret = await ApiClient.Container.GetOrAddAsync(Request, default, Token);

				break;
			}
			catch (Exception Ex)
			{
				Ex.Ignore();

				TryAgain = false;

				if (Ex is ApiClientException { StatusCode: HttpStatusCode.Conflict })
				{
					TryAgain = true;

					// Errors while parsing the message or fetching the container are swallowed, so
					// the conflict case falls back to another attempt.
					try
					{
						var EnvelopeId = Ex.Message.Parse().AsValues(EnvelopeIdRegex).FirstOrDefault();

						if (EnvelopeId is not null && EnvelopeId.IsNotBlank())
						{
							ret = await ApiClient.Container.GetAsync(new() { EnvId = EnvelopeId });

							if (ret is not null)
							{
								break;
							}
						}
					}
					catch (Exception e)
					{
						e.Ignore();
					}
				}
				else if (Ex is ApiClientException { StatusCode: HttpStatusCode.BadRequest })
				{
					TryAgain = true;
				}

				if (!TryAgain)
				{
					throw;
				}
			}

			if (TryAgain)
			{
				await SafeDelay.DelayAsync(TimeSpan.FromSeconds(0.5), Token);
			}
		}

		return ret;
	}

	/// <summary>
	/// Captures the shortest text after EnvelopeId= that ends in .nev, ignoring case. For a message
	/// containing "EnvelopeId=X.nev rest", the Value group is X.nev.
	/// </summary>
	[GeneratedRegex("^.*EnvelopeId=(?<Value>.*?\\.nev).*$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase)]
	private static partial Regex
		EnvelopeIdRegex
	{
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
		get;
	}
}
