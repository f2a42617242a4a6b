/*
 * Loads the links between external documents and folders. After the base load completes, it builds
 * LinksByFolder, which groups the full link rows by FolderId. A folder with no links yields an
 * empty sequence.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class ExternalDocumentInDocumentFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, ExternalDocumentInDocumentFolder>
{
	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync()
				.ConfigureAwait(false);
		
		LinksByFolder = Values.ToLookup(static x => x.FolderId);
	}

	public ILookup<long, ExternalDocumentInDocumentFolder> LinksByFolder { get; private set; } = ILookups<long, ExternalDocumentInDocumentFolder>.Empty;
}
