/*
 * Converts each extracted folder row into at most one output frame: workspace rows become matter
 * packets, plain or unknown folder rows become document folder packets, and shortcut rows or rows
 * of any other type yield nothing. Workspace conversion reads a profile version from the file
 * version cache to fill the client and matter codes. Folder conversion takes its path and parent
 * from the folder cache. Each branch runs only when its matching include setting is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents
{
	internal class DocumentFolderAgent
		:
		Agent<DocumentFolder, Include_Any>
	{
		public required Include_Matter Include_Matter { protected get; init; }
		public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
		public required Include_Contact_CustomTableId Include_Contact_CustomTableId { protected get; init; }
		public required Include_Matter_CustomTableId Include_Matter_CustomTableId { protected get; init; }

		public required LazyDocumentFolderCache FolderCache { protected get; init; }
		public required LazyDocumentFileVersionCache FileVersionCache { protected get; init; }

		/// <summary>
		/// Gives the cached version whose Version equals the requested version id, or null when
		/// either id is null or nothing matches; if several versions share that number, the first
		/// one wins.
		/// </summary>
		protected async Task<DocumentFileVersion?> GetProfileAsync(
			long? DocumentFileId,
			long? DocumentFileVersionId)
		{
			DocumentFileVersion? DocumentFileVersion = null;
			if (DocumentFileId != null
				&& DocumentFileVersionId != null)
			{
				if ((await FileVersionCache.ListAsync(DocumentFileId.Value).DefaultAwait()) is var x
					&& x.Where(x => x.Version == DocumentFileVersionId.Value) is var y)
				{
					DocumentFileVersion = y.FirstOrDefault();
				}
			}
			return DocumentFileVersion;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			DocumentFolder Input,
			QueryExtractorInputContext InputContext)
		{
			var FolderId = AgentHelpers.GetFolderId(Input.Id);

			// The shortcut test comes first, so a shortcut is skipped even when its type would
			// match one of the branches below.
			if (Input.Shortcut_DocumentFolder_Id != null)
				// Ignore shortcuts because they are only pointers
			{
			}
			else if (
				(Include_Matter.IsEnabled()
				&& (Input.Type2 == DocumentFolderType2.Workspace))
				)
			{
				var DocumentFileVersion = await GetProfileAsync(
					Input.Metadata_DocumentFile_Id,
					Input.Metadata_DocumentFile_Version).DefaultAwait();

				var ClientCode = null as string;
				var MatterCode = null as string;

				// With no profile, both codes stay null but the matter is still emitted.
				if (DocumentFileVersion != null)
				{
					ClientCode = AgentHelpers.GetClientId(
						DocumentFileVersion,
						Include_Contact_CustomTableId);

					MatterCode = DocumentFileVersion
						.GetPicklist(Include_Matter_CustomTableId.Value)
						.Coalesce();
				}

				yield return new Frame<MatterPacket>
				{
					Original =
					{
						Id = FolderId,
						ReferenceCode = MatterCode,

						Subject = Input.Name,
						Description = Input.Description,
						ClientContact = { Id = ClientCode },
					},
				}
				.Create();
			}
			else if (
				(Include_DocumentFolder.IsEnabled())
				&& (Input.Type2 == DocumentFolderType2.Folder
					|| Input.Type2 == DocumentFolderType2.Folder_Unknown)
				)
			{
				var FolderStack = await AgentHelpers.GetFolderStackAsync(
					Input.Id,
					FolderCache).DefaultAwait();

				// The reference code keeps the raw row id, while Id uses the value derived from it
				// above.
				yield return new Frame<DocumentFolderPacket>
				{
					Original =
					{
						Id = FolderId,
						ReferenceCode = $"{Input.Id}",
						Folder =
						{
							RelativePath = FolderStack.FolderStack_Relative_Path,
						},
						Parent = PolymorphicIds.From(
							FolderStack.Parent_Id,
							FolderStack.Parent_Type),
					},
				}
				.Create();
			}
		}
	}
}
