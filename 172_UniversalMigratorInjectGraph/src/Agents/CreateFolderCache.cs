/*
 * Finds or creates a nested folder path in a Graph drive, one level at a time, and returns the
 * deepest folder. The public method walks the path recursively, and each level goes through the
 * private method. That method takes a per-key async lock and then checks a shared memory cache.
 * Only on a cache miss does it post the folder to Graph, with retries.
 */
#pragma warning disable RS1035

using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Common.Graph.Agents;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Microsoft.Graph.Models;

namespace UniversalMigrator.Inject.Graph.Agents;

internal class CreateFolderCache : DisplayClass
{
	required public ApiClientInfoResults ApiClients { protected get; init; }

	private AsyncLockPool<string> FindOrCreateLockPool { get; }
	private MemoryCache FindOrCreateCache { get; }

	public CreateFolderCache()
	{
		FindOrCreateLockPool = new();

		// Each entry sets its size to 1, so this limit caps the cache at 1000 folder entries.
		MemoryCacheOptions Options = new()
		{
			SizeLimit = 1000,
			ExpirationScanFrequency = TimeSpans.OneMinute,
		};

		FindOrCreateCache = new(Options);
	}

	private async Task<DriveItem> CreateFolderAsync(string DriveId, DriveItem Root, string FolderName)
	{
		// Keyed by drive, parent id and name, so the same level in two paths shares one cached
		// folder. The lock makes items that need one new folder at once wait for its one creation.
		using var Lock = await FindOrCreateLockPool.LockAsync($"{DriveId}::{Root.Id}::{FolderName}");
		var DriveItemId = await FindOrCreateCache.GetOrCreateAsync(
			key: (DriveId, Root.Id, FolderName),
			factory: async x =>
			{
				x.SetSize(1);

				ApiClient? ApiClient = ApiClients.DefaultClient;

				// Without a default client the factory yields null, and the caller then throws
				// InvalidOperationException.
				if (ApiClient is null)
				{
					return null;
				}

				DriveItem? Status = await (Retry.WithActionAsync(
					async () =>
					{
						var DriveItem = new DriveItem()
						{
							Name = FolderName,
							Folder = new(),
							AdditionalData = new Dictionary<string, object>()
							{
								[AdditionalProperties.ConflictBehavior] = AdditionalProperties.ConflictBehavior_Replace,
							},
						};

						return await ApiClient.Client.Drives[DriveId].Items[Root.Id].Children.PostAsync(DriveItem);
					}
				) with
				{
					OnFailure = RetryFailureResult.RetryForever,
				}).InvokeAsync();

 				return Status;
			}
		);

		return DriveItemId ?? throw new InvalidOperationException();
	}

	/// <summary>
	/// Example: for Path ["a","b"], it gets "a" under Root, then "b" under "a", and returns "b". An
	/// empty Path returns Root unchanged.
	/// </summary>
	public async Task<DriveItem> CreateFolderAsync(string DriveId, DriveItem Root, ImmutableArray<string> Path)
	{
		DriveItem Status = Root;

		if (!Path.IsEmpty)
		{
			string FolderName = Path[0];
			ImmutableArray<string> Next = Path[1..];

			DriveItem SubFolder = await CreateFolderAsync(DriveId, Root, FolderName);
			Status = await CreateFolderAsync(DriveId, SubFolder, Next);
		}

		return Status;

	}
}
