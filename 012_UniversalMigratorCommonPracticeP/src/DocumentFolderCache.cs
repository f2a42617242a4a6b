using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// The folder entries of the document list, by id: the folders that hold the documents.
/// </summary>
public class DocumentFolderCache : ListCache<DocumentFileJson>
{
	protected override IAsyncEnumerable<DocumentFileJson> GetValuesAsync(ApiClient ApiClient)
		=> base.GetValuesAsync(ApiClient).Where(x => x.Is_Folder == true);
}
