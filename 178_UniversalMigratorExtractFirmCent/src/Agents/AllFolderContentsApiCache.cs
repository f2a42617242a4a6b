/*
 * Walks a folder tree breadth-first, one level per loop pass, starting from the root folder
 * responses held by the firm and matter folder caches. Each distinct folder response is yielded
 * once. Entries flagged as folders are fetched concurrently, up to the
 * AgentConcurrency.WebRequests limit, and their responses form the next level. The walk ends when
 * a level yields no fetched folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class AllFolderContentsApiCache
	: ApiCache<ResponseJson, (string, ContentFolderType)>
{
	public required FirmFolderContentsApiCache FirmFolders { protected get; init; }
	public required MatterFolderContentsApiCache MatterFolders { protected get; init; }

	/// <summary>
	/// Two responses with the same coalesced container id and container type (default when null)
	/// count as the same folder.
	/// </summary>
	protected override (string, ContentFolderType) GetId(ResponseJson Input) =>
		(Input.ContainerId.Coalesce(), Input.ContainerType ?? default);

	protected override async IAsyncEnumerable<ResponseJson> GetValuesAsync(ApiClient ApiClient)
	{
		var foldersList = new List<ResponseJson> {
			FirmFolders.Value,
			MatterFolders.Values
		}.WhereIsNotNull().ToList();

		var seenIds = new HashSet<(string, ContentFolderType)>();
		var contentsAccumulator = new Dictionary<string, ContentJson>();

		// pageIndex only counts levels; the condition ends the walk once a pass fetches nothing.
		for (var pageIndex = 0;
			foldersList.Count > 0;
			pageIndex++)
		{
			var newFolders = new List<ResponseJson>();

			foreach (var folder in foldersList)
			{
				// Dedupe folders by ID: the same folder can appear as both a
				// subfolder entry and independent root entry, causing infinite
				// recursion during enumeration.
				if (!seenIds.Add(GetId(folder)))
				{
					continue;
				}

				// A folder is yielded before its subfolders are fetched.
				yield return folder;
				newFolders.Add(folder);
			}

			var folderContents = newFolders.SelectMany(x => x.Contents)
				.Select(y => new { ResponseJson = y, y.IsFolder })
				.Where(x => x.IsFolder == false)
				.Select(x => x.ResponseJson)
				.ToList();

			foreach (var content in folderContents)
			{
				contentsAccumulator.TryAdd(content.Id.Coalesce(), content);
			}

			// Only entries with IsFolder exactly true are expanded; a null IsFolder lands in
			// neither list.
			var subFolders = newFolders.SelectMany(x => x.Contents)
				.Select(y => new { ResponseJson = y, y.IsFolder })
				.Where(x => x.IsFolder == true)
				.Select(x => x.ResponseJson)
				.ToList();

			// Reset before fetching so only this level's results drive the next pass.
			foldersList = [];
			var folders = subFolders.ToAsyncEnumerable()
				.ConvertAsync(async x =>
					await GetFolderContentsAsync(ApiClient, x.Id, x.FolderType),
				() => AgentConcurrency.WebRequests).WhereIsNotNull();
			await foreach (var folder in folders)
			{
				foldersList.Add(folder);
			}
		}
	}

	/// <summary>
	/// Returns null when either the id or the type is missing, and WhereIsNotNull then drops it.
	/// </summary>
	private async Task<ResponseJson?> GetFolderContentsAsync(
		ApiClient ApiClient,
		string? FolderId,
		ContentFolderType? FolderType)
	{
		ResponseJson? item = null;

		if (FolderId is { } containerId)
		{
			if (FolderType is { } folderType)
			{
				item = await ApiClient.Folders.ListAllAsync(containerId,
					folderType,
					AgentConcurrency.WebRequests,
					500);
			}
		}

		return item;
	}
}
