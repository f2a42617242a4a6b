/*
 * Turns one activity-list entry into up to three migration frames: a document file in the entry's
 * matter, the latest file version whose content is downloaded into a cache folder, and a note
 * holding the entry's description. Each frame is produced only when its own include switch is on.
 * All three reuse the entry's Id, so the version and the note point back to the file frame by that
 * Id.
 */
namespace UniversalMigrator.Extract.MerusCase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;

internal class AgentExtensions_Documents : DisplayClass
{
	public required Include_DocumentFile              Include_DocumentFile              { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent           { protected get; init; }
	public required Include_DocumentFileNote          Include_DocumentFileNote          { protected get; init; }

	/// <summary>
	/// True when the file or the latest-version switch is on; the note switch alone does not make
	/// this true.
	/// </summary>
	public  bool    IsEnabled()                            => Include_DocumentFile.IsEnabled()
	                                                       || Include_DocumentFileVersion_Latest.IsEnabled();

	public required ActivityTypeListApiCache          ActivityTypes                     { protected get; init; }

	/// <summary>
	/// The document behind an activity entry: its file in the matter, filed in a folder named after
	/// the entry's first named activity type, its latest content, and the entry's description as a
	/// note on it. Each part is switched on its own.
	/// </summary>
	public async IAsyncEnumerable<object> ConvertItemAsync(string Id, Connectivity.MerusCase.ActivityListJson Input, QueryExtractorInputContext InputContext, Connectivity.MerusCase.ApiClient ApiClient)
	{
		// A missing document id becomes empty. A blank file name falls back to the id: with id
		// "123" and no file name, the file name is "123" and the extension is "".
		var DocumentId = Input.DocumentId.EmptyIfNull();
		var FileName = Input.Filename.Coalesce(DocumentId);

		if (Include_DocumentFile.IsEnabled())
		{
			// Activity type ids missing from the cache give null names, and blank names are
			// skipped. The first usable name becomes the folder, and an empty folder path is used
			// when none is left.
			var Folder = (Input.ActivityTypeIds ?? [])
				.Select(x => ActivityTypes.ById.TryGetValue(x)?.Name)
				.WhereIsNotBlank()
				.FirstOrDefault();

			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					Date = Input.Created,
					Folder = { RelativePath = Folder.EmptyIfNull() },
					File =
					{
						Name = Path.GetFileNameWithoutExtension(FileName),
						Extension = Path.GetExtension(FileName),
					},
					Parent = PolymorphicIds.From($"{Input.From_Matter_Id}", MigrationDbContextTables.MatterPacket),
					Created = { At = Input.Created, By = PolymorphicIds.FromUser($"{Input.UserId}") },
				},
				Source = { Content = Input.Serialize() },
			}.CreateIfValid();
		}

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			// The content is fetched once into the cache folder and kept across runs.
			var PathInCache = Include_DocumentContent.JoinPath([MerusPrefixes.Cache, .. DocumentContentPacket.FolderizeId(DocumentId), $"{DocumentId}{Path.GetExtension(FileName)}"]);
			// The download delegate is handed to the comparer rather than called here. Any
			// exception it reports is returned rather than thrown, so the entry's other frames are
			// still produced.
			var Exception = await new DocumentFileComparer
			{
				FullPath = PathInCache,
				Created_At = Input.Created,
			}.AcquireAsync(() => ApiClient.DocumentDownload.DownloadAsync(DocumentId)).DefaultAwait();

			// Each reported exception becomes an error frame for the version table before the
			// version itself is yielded.
			foreach (var Error in Frame.FromExceptions(Exception, Id, MigrationDbContextTables.DocumentFileVersionPacket))
				yield return Error;

			// The version frame is yielded even after a failed download, and its status carries
			// the exception.
			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					Content = { FromPath = PathInCache },
					DocumentFile = { Id = Id },
				},
			}.Create().WithStatus(Exception);
		}

		if (Include_DocumentFileNote.IsEnabled())
		{
			// The parent is the document file frame with the same Id, which links the note to the
			// file built above.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = Input.Description.FromText(),
					Date = Input.Created,
					Parent = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFilePacket),
				},
			}.CreateIfValid();
		}
	}
}
