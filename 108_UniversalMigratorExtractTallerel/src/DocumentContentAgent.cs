/*
 * Walks every cached project and lists its documents through the default API client. Each document
 * is handed on as a context holding its matter, its one-level folder path and its split file name.
 * Conversion yields a document file frame and then, when versions are included, fetches the
 * document's previous versions and yields a frame per kept version. When caching is on, each
 * version's content is first downloaded into the cache path. A failed listing becomes one error
 * context for its project, and a failed download becomes error frames for that version, whose
 * frame is still emitted without content.
 */
using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Lists the documents of each project and turns them into document files in their matter's
/// folders, with their revisions as versions whose content is downloaded into the cache.
/// </summary>
internal class DocumentContentAgent : Agent<DocumentFileContext, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	public required ProjectApiCache Projects { protected get; init; }

	/// <summary>
	/// Documents are converted one at a time, so downloads never overlap.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.None;

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// An Exception content is passed on as it stands. Any content other than an exception or a
		// document, such as the project of an error context, yields nothing.
		switch (Input.Content)
		{
			case Exception Error:
				yield return Error;
				break;

			case DocumentFileJson Document:
				var DocumentId = $"{Document.Id}";

				if (Include_DocumentFile.IsEnabled())
				{
					yield return new Frame<DocumentFilePacket>
					{
						Original =
						{
							Id = DocumentId,
							Parent = PolymorphicIds.From($"{Input.Matter.Id}", MigrationDbContextTables.MatterPacket),
							Folder = { RelativePath = FolderNames.JoinFolderName(Input.FolderPath) },
							File = { Name = Input.File_Name, Extension = Input.File_Extension },
							Date = Document.UploadDate,
							Created = { At = Document.UploadDate, By = PolymorphicIds.FromUser($"{Document.UploaderId}") },
						},
						Source =
						{
							Content = Serialize(Document),
							View_Url = GetViewUrl(Input.Matter),
						},
					}.Create();
				}

				if (Include_DocumentFileVersion.IsEnabled())
				{
					var Versions = await AgentContext.ApiClient.DocumentFile.ListPreviousVersionsAsync(Document.Id, InputContext.Token).DefaultAwait();

					// Versions are paired with their list position before filtering, so
					// DisplayOrder keeps that position. If the filter drops the first version, the
					// next kept one still has index 1.
					foreach (var (Version, Index) in Include_DocumentFileVersion.Filter(Versions.Select((x, i) => (Version: x, Index: (long)i))))
					{
						var VersionId = Frame.AggregateId(DocumentId, $"{Version.Rev}");
						var ContentPath = string.Empty;

						if (Include_DocumentContent_CachePath.IsEnabled())
						{
							var CachePath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(VersionId), Document.FileName.Coalesce(DocumentId)]);
							// AcquireAsync receives the download as a delegate, along with the
							// expected path, size and upload time, so whether the download runs is
							// decided inside it. The code below treats a null result as success.
							var Error = await new DocumentFileComparer { FullPath = CachePath, Size = Version.Size, Updated_At = Version.UploadDate }
								.AcquireAsync(() => AgentContext.ApiClient.DocumentFile.DownloadAsync(Document.Id, (long?)Version.Rev, InputContext.Token))
								.DefaultAwait();

							foreach (var Frame in Frame.FromExceptions(Error, VersionId, MigrationDbContextTables.DocumentFileVersionPacket, null))
								yield return Frame;

							// Only an error-free download sets ContentPath. A version whose
							// download failed, or whose caching is off, gets a frame with an empty
							// content path.
							if (Error is null)
								ContentPath = CachePath;
						}

						yield return new Frame<DocumentFileVersionPacket>
						{
							Original =
							{
								Id = VersionId,
								ReferenceCode = $"{Version.Rev}",
								DisplayOrder = Index,
								DocumentFile = { Id = DocumentId },
								Content = { FromPath = ContentPath },
								Created = { At = Version.UploadDate, By = PolymorphicIds.FromUser($"{Version.UploaderId}") },
								Meta = { ContentSize = Version.Size },
							},
							Source = { Content = Serialize(Version) },
						}.Create();
					}
				}
				break;
		}
	}

	protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is not ApiClient Client)
			yield break;

		foreach (var Project in Projects.Values)
		{
			List<DocumentFileJson> Documents = [];
			Exception? Error = null;

			try
			{
				// The whole listing for a project is gathered before any document is yielded. An
				// exception part way through therefore leaves Documents empty, and only the error
				// context goes out for that project.
				Documents = await Client.DocumentFile.ListAsync(Project.Id, Project.RootDocFolderId, Token).ToListAsync(Token).DefaultAwait();
			}
			catch (Exception ex)
			{
				Error = ex;
			}

			var Context = new DocumentFileContext
			{
				Matter = Project,
				Parent = Project,
				Content = Project,
				ObjectPath = [Project],
				FolderPath = [],
				File_Name = string.Empty,
				File_Extension = string.Empty,
			};

			if (Context.WithError(Error) is { } Failed)
				yield return Failed;

			foreach (var Document in Documents)
			{
				// The name falls back on the title through Coalesce and is then split. For
				// example, "Brief.v2.pdf" gives the name "Brief.v2" and the extension "pdf", with
				// the dot trimmed.
				var FileName = Document.FileName.Coalesce(Document.Title);

				yield return Context with
				{
					Content = Document,
					ObjectPath = Context.ObjectPath.Add(Document),
					// The folder a document sits in is its one folder level below the matter.
					FolderPath = Document.FolderName.IsNotBlank() ? [Document.FolderName] : [],
					File_Name = Path.GetFileNameWithoutExtension(FileName),
					File_Extension = Path.GetExtension(FileName).TrimStart('.'),
				};
			}
		}
	}
}
