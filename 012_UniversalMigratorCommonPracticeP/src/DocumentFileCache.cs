using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// DocumentFileCache_Active names this class as its parent for test references.
/// </summary>
[ReferencableClass]
[TestReference(typeof(DocumentFileCache_Active))]
public class DocumentFileCache : DocumentFileCache_Active {
	/// <summary>
	/// The documents of the list: a folder entry is no document (<see cref="DocumentFolderCache"/>
	/// holds the folders).
	/// </summary>
	protected override IAsyncEnumerable<DocumentFileJson> GetValuesAsync(ApiClient ApiClient)
		=> base.GetValuesAsync(ApiClient).Where(x => x.Is_Folder != true);
}
