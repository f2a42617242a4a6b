/*
 * Loads the rows that link document files to folders and, after the base load completes, builds
 * DocumentsByFolder from each folder id to the document ids in it. Because it is an ILookup, a
 * folder id with no links gives an empty sequence.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class DocumentFileInDocumentFolderCache : LegacyDatabaseArray<LegacyDatabase, DocumentFileInDocumentFolder>
{
	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync()
				.ConfigureAwait(false);
		
		DocumentsByFolder = Values.ToLookup(x => x.FolderId,
		                                   x => x.DocumentId);
	}

	public ILookup<long, long> DocumentsByFolder { get; private set; } = ILookups<long, long>.Empty;
}
