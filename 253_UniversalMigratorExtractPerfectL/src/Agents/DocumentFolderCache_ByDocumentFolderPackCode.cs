/*
 * Groups every folder from the folder cache by its DocumentFolderPackCode, so one pack code
 * returns all the folders that carry it.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentFolderCache_ByDocumentFolderPackCode
	: AsyncLookup<string, DocumentFolder>
{
	public required DocumentFolderCache Cache { protected get; init; }

	protected override string GetId(DocumentFolder Input)
	{
		return Input.DocumentFolderPackCode;
	}

	protected override IAsyncEnumerable<DocumentFolder> GetValuesAsync()
	{
		return Cache;
	}
}
