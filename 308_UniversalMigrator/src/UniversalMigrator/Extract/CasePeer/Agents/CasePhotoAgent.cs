/*
 * Turns each case photo from the cached API query into a document file under the photo's case
 * matter and, when enabled, one latest version of it whose content may be downloaded into a cache
 * folder. For a photo, the file comes out first, then any download error frames, then the version.
 * A failed download does not stop the version; it is still emitted, with an empty content path.
 */
using Framework.Input;
using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer.Presets;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Frames;

namespace UniversalMigrator.Extract.CasePeer.Agents
{
	internal class CasePhotoAgent : Agent<CasePhotoJson, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }

		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

		public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

		public required UniversalMigrator.Common.CasePeer.Agents.CasePhotoApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(CasePhotoJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			// Only photos attached to a case become files, under the case's matter; photos without
			// a case yield nothing.
			if (Include_DocumentFile.IsEnabled() && Input.Relationships?.Case?.Data?.Id is { } caseId && caseId.IsNotBlank())
			{
				string id = GetCasePhotoId(Input.Id);
				// GetFileName drops any directory part; a missing name becomes empty and takes the
				// fallback below.
				string fileName = Path.GetFileName(Input.Attributes?.FileName ?? string.Empty);
				if (string.IsNullOrWhiteSpace(fileName))
				{
					// The fallback name has no extension, so the file and version get an empty
					// extension.
					fileName = $"verified-casefile-photo-{Input.Id}";
				}

				// For example, "scan.jpg" gives extension "jpg" and name "scan".
				string extension = Path.GetExtension(fileName).TrimStart('.');

				Frame<DocumentFilePacket> file = new Frame<DocumentFilePacket>
				{
					Original =
					{
						Id = id,
						File =
						{
							Name = Path.GetFileNameWithoutExtension(fileName),
							Extension = extension,
						},
						Parent = PolymorphicIds.From(GetCaseId(caseId), MigrationDbContextTables.MatterPacket),
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					},
				}.WithMeta(Input)!.Create();
				yield return file;

				if (Include_DocumentFileVersion_Latest.IsEnabled())
				{
					// Only one version is made per photo, and it has a fixed display order of 1.
					string versionId = Frame.AggregateId(id, "Latest");
					string contentPath = string.Empty;

					// Content is downloaded into the cache only when content is wanted; a failed
					// download is emitted as an error of the version, which is still emitted.
					if (Include_DocumentContent.IsEnabled())
					{
						// The cache path is the folder segments derived from the photo id,
						// followed by the file name.
						string fullPath = Include_DocumentContent.JoinPath([.. DocumentContentPacket.FolderizeId(Input.Id), fileName]);
						// The download runs through the comparer with the target path and the
						// photo's modified time; the returned value is null on success.
						Exception? error = await new DocumentFileComparer
						{
							FullPath = fullPath,
							Updated_At = Input.Attributes?.Modified,
						}.AcquireAsync(() => AgentContext.ApiClient.CasePhotoBlob.DownloadAsync(Input, InputContext.Token)).DefaultAwait();

						if (error is null)
						{
							// When content is disabled or the download fails, the path stays
							// empty.
							contentPath = fullPath;
						}

						// Error frames are keyed to the version id and table, so a failure is
						// recorded against the version.
						foreach (Frame<ErrorPacket> item in Frame.FromExceptions(error, versionId, MigrationDbContextTables.DocumentFileVersionPacket))
						{
							yield return item;
						}
					}

					Frame<DocumentFileVersionPacket> version = new Frame<DocumentFileVersionPacket>
					{
						Original =
						{
							Id = versionId,
							DisplayOrder = 1,
							DocumentFile = { Id = id },
							File =
							{
								Name = Path.GetFileNameWithoutExtension(fileName),
								Extension = extension,
							},
							Content = { FromPath = contentPath },
						}
					}.WithMeta(Input)!.Create();
					yield return version;
				}
			}
		}

		protected override IAsyncEnumerable<CasePhotoJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
