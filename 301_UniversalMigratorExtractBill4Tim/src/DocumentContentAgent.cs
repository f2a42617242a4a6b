/*
 * Walks the Bill4Time document tree, starting from a root node keyed by the API client's server
 * host. For each node it asks the API for that node's children and returns only the folders and
 * files it finds. The parameterless GetItemsAsync keeps a shared stack of nodes still to expand
 * and hands them, up to AgentConcurrency.WebRequests at a time, to the per-node overload. That
 * overload lists the node's children and works out, for each child, its full path and the contact
 * or matter packet it belongs under.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Linq;
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents
{
	internal partial class DocumentContentAgent : Agent<DocumentContentAgentItem, Include_Any>
	{
		public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
		protected override async IAsyncEnumerable<DocumentContentAgentItem> GetItemsAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
		{
			ApiClient ApiClient = this.ApiClients.DefaultClient;
			// Without a default client there is nothing to crawl, so the sequence ends empty.
			if (ApiClient == null)
				yield break;

			ConcurrentStack<DocumentContentAgentItem> Queue = new()
			{
				new DocumentContentAgentItem() { Item = new DocumentContentJson() { Type = DocumentContentJsonType.RootFolder, Id = ApiClient.ServerHost }, FullPath = ImmutableArray<DocumentContentJson>.Empty, FolderRootId = ApiClient.ServerHost, FolderRootType = ApiClient.ServerHost, FolderRootPath = ImmutableArray<DocumentContentJson>.Empty },
			};
			// Repeats whenever nodes are still on the stack after a pass, so nodes pushed during a
			// pass are still expanded.
			while (Queue.Any())
			{
				await foreach (DocumentContentAgentItem Item in Queue.GetConsumingEnumerable().Select(x => GetItemsAsync(ApiClient, x, Token)).MergeAsync<DocumentContentAgentItem>(() => AgentConcurrency.WebRequests).WhereIsNotNull().DefaultAwait())
				{
					if (Item.Item.Type is DocumentContentJsonType.Folder or DocumentContentJsonType.File)
						yield return Item;

					// Containers go back onto the stack to have their own children fetched. Files
					// are leaves and are never expanded. Root, comment and matter nodes are
					// expanded but never yielded.
					switch (Item.Item.Type)
					{
						case DocumentContentJsonType.RootFolder:
						case DocumentContentJsonType.Comment:
						case DocumentContentJsonType.Matter:
						case DocumentContentJsonType.Folder:
							Queue.Add(Item);
							break;
					}
				}
			}
		}
		protected async IAsyncEnumerable<DocumentContentAgentItem> GetItemsAsync(ApiClient ApiClient, DocumentContentAgentItem Input, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
		{
			// Only records whose parent type and parent id match this node are kept; the node's
			// string Id is parsed to a long for the comparison.
			var ContentRecords = ApiClient.DocumentContent(Input.Item.Id, Input.Item.Type).GetQuery(null).AsItems(Token).Where(x => x.ParentType == Input.Item.Type && x.ParentId == Input.Item.Id.Parse().AsLong().TryGetValue()).DefaultAwait();

			await foreach (DocumentContentJson ContentRecord in ContentRecords)
			{
				ImmutableArray<DocumentContentJson> ParentPath = new List<DocumentContentJson>() { Input.FullPath, ContentRecord }.ToImmutableArray();

				// Children inherit the parent's packet root and folder path unless the branches
				// below start a new root or extend the path.
				String FolderRootId = Input.FolderRootId;
				String FolderRootType = Input.FolderRootType;
				ImmutableArray<DocumentContentJson> FolderRootPath = Input.FolderRootPath;
				if (ContentRecord.Type == DocumentContentJsonType.Comment)
				{
					FolderRootPath = ImmutableArray<DocumentContentJson>.Empty;
					// A comment node roots everything beneath it in a contact packet, with an
					// empty folder path.
					FolderRootId = ClientContactId(ContentRecord.Id);
					FolderRootType = MigrationDbContextTables.ContactPacket;
				}
				else if (ContentRecord.Type == DocumentContentJsonType.Matter)
				{
					FolderRootPath = ImmutableArray<DocumentContentJson>.Empty;
					// A matter roots its contents in its own matter packet; a null Id falls back
					// to the server host.
					FolderRootId = ContentRecord.Id ?? ApiClient.ServerHost;
					FolderRootType = MigrationDbContextTables.MatterPacket;
				}
				else if (ContentRecord.Type == DocumentContentJsonType.Folder)
					FolderRootPath = [.. FolderRootPath, ContentRecord];

				yield return new DocumentContentAgentItem()
				{
					FullPath = ParentPath,
					FolderRootId = FolderRootId,
					FolderRootType = FolderRootType,
					FolderRootPath = FolderRootPath,
					Item = ContentRecord,
				};
			}
		}
	}
}
