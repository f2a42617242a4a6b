/*
 * Turns each ContentVersion record from the Cache query into migration frames: either a
 * DocumentFileVersionPacket, or a NotePacket when the file has the note extension. For each
 * record, the agent looks up the related record ids. For every relationship it builds
 * per-relationship ids and downloads the version into a shared cache path. It then yields any
 * download errors, followed by the packet. Notes read their HTML body back from that same cached
 * file. The number of items handled at once is capped at the web-request concurrency limit.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;
using System.IO;
using System.Net.Http;
using MimeTypesMap;
using UniversalMigrator.Common.SalesForceBase;
using static UniversalMigrator.Connectivity.SalesForceBase.Json.ContentDocuments;
using UniversalMigrator.Connectivity.Seltalio;
using Framework;

namespace UniversalMigrator.Extract.Seltalio.Agents
{
	internal class ContentVersionAgent
		: Agent<ContentVersionJson, Include_Any>
	{
		public required Include_DocumentFileVersion Include_DocumentFileVersion
		{
			protected get;
			init;
		}

		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
		{
			protected get;
			init;
		}

		public required Include_UnmappedNote Include_Note
		{
			protected get;
			init;
		}

		public required ContentVersionApiQuery Cache
		{
			protected get;
			init;
		}

		public required ContentDocumentAssociationLookup_ByContentDocumentId Relationships
		{
			protected get;
			init;
		}

		public required TableNameResolver TableNames
		{
			protected get;
			init;
		}

		/// <summary>
		/// Each item may issue a download request, so parallelism follows the web-request limit
		/// rather than a CPU-based one.
		/// </summary>
		protected override Int32? Maximum_Concurrent_Items()
		{
			return (AgentConcurrency.WebRequests);
		}

		protected override async IAsyncEnumerable<Object>
			ConvertItemAsync
			(
				ContentVersionJson Input,
				QueryExtractorInputContext InputContext,
				ApiClient ApiClient
			)
		{
			//.........................................................................
			// Supporting documents represented by ContentVersion
			Boolean HandleAsDocumentFileVersion;

			// Supporting documents represented by ContentVersion and are SalesForce "Notes"
			Boolean HandleAsNote;

			List<String> RelationshipIds;

			{
				// Every id returned here produces its own frames, so a version linked to three
				// records yields three packets, and a version with no links yields nothing.
				RelationshipIds =
					await
					GetContentLinksAsync(Input.ContentDocumentId, this.Relationships)
					.DefaultAwait();

				HandleAsDocumentFileVersion = true;
				HandleAsNote = false;

				// Exactly one of the two flags ends up true; the note extension moves the record
				// from the file-version path to the note path.
				if (NoteExtension.Equals(Input.FileExtension))
				{
					HandleAsDocumentFileVersion = false;
					HandleAsNote = true;
				}
			}

			//.........................................................................
			foreach (String RelationshipId in RelationshipIds)
			{
				// Combining the relationship id into the ids keeps packets distinct when one
				// document is linked to several records; null source ids are replaced with empty
				// strings first.
				String DocumentFileId = Frame.AggregateId(Input.ContentDocumentId ?? "", RelationshipId);
				String DocumentFileVersionId = Frame.AggregateId(Input.Id        ?? "", RelationshipId);

				// The path depends only on the document id, version id and extension, not on the
				// relationship. Every loop iteration therefore targets the same cached file.
				String CachePath =
					this.Include_DocumentContent_CachePath.JoinPath
					(
						[
							"ContentVersionAgent",
							.. DocumentContentPacket.FolderizeId(Input.ContentDocumentId),
							Frame.AggregateId(Input.ContentDocumentId, Input.Id + "." + Input.FileExtension)
						]
					);

				//.....................................................................
				// (Download)
				if (this.Include_DocumentFileVersion.Includes_Version(Input.IsLatest))
				{
					// AcquireAsync receives the target path, the created and modified dates and
					// the size along with a download delegate. It returns an exception rather than
					// throwing one, so a failure still lets the loop continue to the write steps.
					Exception DownloadException =
						await
						new DocumentFileComparer()
						{
							FullPath   = CachePath,
							Created_At = Input.CreatedDate,
							Updated_At = Input.ContentModifiedDate,
							Size       = Input.ContentSize,
						}
						.AcquireAsync
						(
							() => ApiClient.ContentVersion.DownloadAsync(Input.Id)
						)
						.DefaultAwait();

					// Errors are recorded against the version id and the DocumentFileVersionPacket
					// table, even when the record is handled as a note.
					foreach (Frame<ErrorPacket> ErrorFrame in Frame.FromExceptions(DownloadException, DocumentFileVersionId, MigrationDbContextTables.DocumentFileVersionPacket))
					{
						yield
						return
						ErrorFrame;
					}
				}

				//.....................................................................
				// (Write)
				if (HandleAsDocumentFileVersion && this.Include_DocumentFileVersion.Includes_Version(Input.IsLatest))
				{
					PacketStatus    Status     = GetPacketStatus(Input);
					// Yields null when VersionNumber cannot be read as a whole number; the raw
					// text is still kept as the reference code below.
					Int64?          Display    = Input.VersionNumber.Parse().AsLong().TryGetValue();
					String          ExternalId = Input.VersionNumber ?? "";

					(String FileName, String FileExtension) =
						FileNames.DeduplicateExtension(Input.Title, Input.FileExtension);

					// The packet refers to the cached file by path instead of carrying the bytes.
					yield
					return
					new Frame<DocumentFileVersionPacket>()
					{
						Original =
						{
							Status        = Status,
							Id            = DocumentFileVersionId,
							DisplayOrder  = Display,
							ReferenceCode = ExternalId,
							Content =
							{
								FromPath = CachePath,
							},
							File =
							{
								Name      = FileName,
								Extension = FileExtension,
							},
							DocumentFile =
							{
								Id   = DocumentFileId,
							},
							Meta =
							{
								ContentSize = Input.ContentSize
							}
						},

						Source =
						{
							Content  = Serialize(Input),
							View_Url = this.GetViewUrl(Input),
						}
					}
					.WithMeta(Input)
					.Create();
				}

				//.....................................................................
				// (Write)
				if (HandleAsNote && this.Include_Note.IsEnabled())
				{
					String Title   = Input.Title ?? "";
					TextMember Body = TextMember.FromText(Input.TextPreview);

					PacketStatus    Status     = GetPacketStatus(Input);
					Int64?          Display    = Input.VersionNumber.Parse().AsLong().TryGetValue();
					String          ExternalId = Input.VersionNumber ?? "";

					String Comment = "";

					// When both conditions apply, the missing-file message overwrites this one, so
					// only one warning survives.
					if (!Input.IsLatest)
					{
						Comment = "Note is not the latest version.";
					}

					// Notes are written even when their version was excluded from download; in
					// that case the file may be absent and the body stays as the plain-text
					// preview.
					if (File.Exists(CachePath))
					{
						Body = TextMember.FromHtml(await File.ReadAllTextAsync(CachePath).DefaultAwait());
					}
					else
					{
						Comment = "Note content file was not found.";
					}

					yield
					return
					new Frame<NotePacket>()
					{
						Comment = FrameComments.Warning(Comment),
						Original =
						{
							Status        = Status,
							Id            = DocumentFileVersionId,
							DisplayOrder  = Display,
							ReferenceCode = ExternalId,
							Subject       = Title,
							Description   = Body,
						},

						Source =
						{
							Content  = Serialize(Input),
							View_Url = this.GetViewUrl(Input),
						}
					}
					.WithMeta(Input)
					.Create();
				}
			}
		}

		/// <summary>
		/// Items are supplied directly by the injected query object, which is itself the async
		/// sequence.
		/// </summary>
		protected override IAsyncEnumerable<ContentVersionJson> GetItemsAsync(System.Threading.CancellationToken Token)
		{
			return this.Cache;
		}
	}
}
