/*
 * Groups every link from the document link cache by its DocumentId, so all links for one document
 * come back under a single key.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentLinkCache_ByDocumentId
	: AsyncLookup<string, DocumentLink>
{
	public required DocumentLinkCache Cache { protected get; init; }

	protected override string GetId(DocumentLink Input)
	{
		return Input.DocumentId;
	}

	protected override IAsyncEnumerable<DocumentLink> GetValuesAsync()
	{
		return Cache;
	}
}
