/*
 * Turns signable documents from the Cache query into migration frames. For each item it builds a
 * document-file frame and then one version frame per signing stage the item has reached. Each
 * version frame points to a PDF that is downloaded and cached on disk. The include toggles decide
 * which frames are produced, and download failures are yielded as error frames ahead of the
 * version frame they belong to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.StringExtensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ClioGrow.Caching;

namespace UniversalMigrator.Extract.ClioGrow.Agents
{
	internal class SignableDocumentFileAgent :
		Agent<SignableDocumentFileJson, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

		public required SignableDocumentFileApiQuery Cache { protected get; init; }

		/// <summary>
		/// Concurrency for this agent is capped by the shared web-request limit.
		/// </summary>
		protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

		/// <summary>
		/// Any state other than the three listed throws, so a new state needs its own folder
		/// mapping here.
		/// </summary>
		private string GetFolderName(SignableDocumentFileJsonState State)
		{
			return
				State == SignableDocumentFileJsonState.Draft ? "st-rasa-drafts" :
				State == SignableDocumentFileJsonState.PendingSignature ? "st-rasa-sent" :
				State == SignableDocumentFileJsonState.Signed ? "st-rasa-completed" :
				throw new NotImplementedException();
		}

		protected override IAsyncEnumerable<object> ConvertItemAsync(
			SignableDocumentFileJson Input,
			QueryExtractorInputContext InputContext)
		{
			var Value = ApiClients.DefaultClient;

			// With no default API client, the item produces no frames at all, not even the
			// document file.
			return Value == null ? AsyncEnumerable.Empty<object>() : ConvertItemAsync(Input, InputContext, Value);
		}

		protected async IAsyncEnumerable<object> ConvertItemAsync(
			SignableDocumentFileJson Input,
			QueryExtractorInputContext InputContext,
			ApiClient ApiClient)
		{
			var State = Input.GetState();

			// This constant prefixes both the aggregated file id and the cache path, so both
			// depend only on Input.Id.
			string FileId = "in-flight-sod-legacy";
			var FolderName = GetFolderName(State);
			string DocumentFileId = Frame.AggregateId(FileId, $"{Input.Id}");

			var Created_At = Input.Created_At?.Iso;
			var Updated_At = Input.Updated_At?.Iso;

			if (Include_DocumentFile.IsEnabled())
			{
				string Title = Input.Title.Coalesce();
				// The extension is fixed because every version is fetched as a PDF.
				string Extension = ".pdf";

				yield return
				new Frame<DocumentFilePacket>()
				{
					Original =
					{
						Id = DocumentFileId,

						Folder = { RelativePath = FolderNames.JoinFolderName(FolderName) },
						File = { Name = Title, Extension = Extension },

						Parent = PolymorphicIds.From($"{Input.Matter?.Id}", MigrationDbContextTables.MatterPacket),
						Created = { At = Created_At },
						Updated = { At = Updated_At },
					},

					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					},
				}
				.Create();
			}

			// Stages are added in signing order. A Draft item gets only the drafts folder. A
			// Signed item gets sent (IsComplete false) and then completed (IsComplete true), but
			// not drafts.
			var Folders = new List<(string Path, bool IsComplete)>();

			if (State == SignableDocumentFileJsonState.Draft)
				Folders.Add((GetFolderName(SignableDocumentFileJsonState.Draft), false));

			if (State == SignableDocumentFileJsonState.PendingSignature ||
				State == SignableDocumentFileJsonState.Signed)
				Folders.Add((GetFolderName(SignableDocumentFileJsonState.PendingSignature), false));

			if (State == SignableDocumentFileJsonState.Signed)
				Folders.Add((GetFolderName(SignableDocumentFileJsonState.Signed), true));

			// Indexes are taken after filtering, so DisplayOrder counts only the versions that
			// were kept, starting at 0.
			foreach (var (Index, (Path, IsComplete)) in Include_DocumentFileVersion.Filter(Folders).WithIndexes())
			{
				// The folder name makes each stage's version id distinct within one document.
				string DocumentFileVersionPacketId = Frame.AggregateId(DocumentFileId, Path);

				// The path is FileId, then the folderized id segments, then a file name joining
				// the folder and the id with .pdf.
				string DocumentContentCachedPath =
					Include_DocumentContent.JoinPath(
						[
							FileId,
							..DocumentContentPacket.FolderizeId(Input.Id),
							Frame.AggregateId(Path, $"{Input.Id}.pdf")
						]);

				// The comparer works on the cached path and the item timestamps, and the download
				// lambda passes IsComplete, which is true only for the completed stage.
				var Failure =
					await
					new DocumentFileComparer()
					{
						FullPath = DocumentContentCachedPath,

						Created_At = Input.Created_At?.Iso,
						Updated_At = Input.Updated_At?.Iso,
					}
					.AcquireAsync(
						() =>
						ApiClient.SignableDocumentFile.DownloadAsync(
							Input.Id,
							IsComplete
						)
					)
					.DefaultAwait();

				// Errors are yielded first, and the version frame still follows with its status
				// set from the same Failure.
				var Errors =
					Frame.FromExceptions(
						Failure,
						DocumentFileVersionPacketId,
						MigrationDbContextTables.DocumentFileVersionPacket
					);

				foreach (var Error in Errors)
					yield return Error;

				yield return
				new Frame<DocumentFileVersionPacket>()
				{
					Original =
					{
						Id = DocumentFileVersionPacketId,

						DisplayOrder = Index,
						ReferenceCode = Path,

						Content = { FromPath = DocumentContentCachedPath },
						DocumentFile = { Id = DocumentFileId },

						Created = { At = Created_At },
						Updated = { At = Updated_At },
					},

					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					},
				}
				.Create()
				.WithStatus(Failure);
			}
		}

		protected override IAsyncEnumerable<SignableDocumentFileJson?> GetItemsAsync(
			System.Threading.CancellationToken Token)
		{
			// The cached query is returned directly as the item sequence.
			return Cache;
		}
	}
}
