/*
 * Turns each folder from the document folder cache into at most one DocumentFolderPacket frame.
 * For every folder, ConvertItemAsync resolves its location twice from the shared caches: once as a
 * status record that drives the inclusion check and the packet status, and once as a matter plus a
 * relative folder chain that drives the parent link and the stored folder path.
 */
namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using UniversalMigrator;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Extract.Dorbevio.Legacy;
	using UniversalMigrator.Storage;

	#nullable enable

	//================================================================================================================================================================================
	internal class DocumentFolderAgent2 : Agent<DocumentFolder, Include_Any>
	{
		public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
		public required DocumentFileAgentOptions CustomOptions { protected get; init; }
		public required DocumentFolderCache Cache { protected get; init; }
		public required MatterCache_ByFolderId Matters { protected get; init; }
		public required ArchiveCache_ByFolderId Archives { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolder Input, QueryExtractorInputContext InputContext)
		{
			var packetStatus = GetDorbevioPath(Input.Id, Cache, Matters, Archives);
			var (RelativeMatter, RelativeFolders) = GetRelativePath(GetAbsolutePath(Input.Id, Cache), Matters);
			// When this check fails the iterator ends without yielding, so the folder produces no
			// frame at all.
			if (IsIncluded(CustomOptions, packetStatus.AbsolutePath, packetStatus.Matter, packetStatus.RelativePath))
			{
				var (ParentKind, ParentId) = GetFolderParent(RelativeMatter);

				var Frame = new DocumentFolderPacket
				{
					Status = GetPacketStatus(packetStatus),
					Id = $"{Input.Id}",
					Folder =
					{
						RelativePath = GetFolderName(RelativeFolders),
					},
					Parent = PolymorphicIds.From(ParentKind, ParentId),
					Created = { At = Input.Created_At.WithTimeZone(await TargetTimeZone) },
				};
				yield return Frame.Create();
			}
		}

		protected override IAsyncEnumerable<DocumentFolder> GetItemsAsync(CancellationToken Token)
		{
			// The cache itself is the item source, so exactly the folders it enumerates are
			// converted; the token is not passed on to it.
			return Cache;
		}
	}
}
