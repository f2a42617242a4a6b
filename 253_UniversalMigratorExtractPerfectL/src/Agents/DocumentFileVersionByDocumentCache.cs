/*
 * Groups every version from the version cache by its ParentId, so all versions that share a parent
 * come back under that one key.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentFileVersionByDocumentCache
	: AsyncLookup<string, DocumentFileVersion>
{
	public required DocumentFileVersionCache Cache { protected get; init; }

	protected override string GetId(DocumentFileVersion Input)
	{
		return Input.ParentId;
	}

	protected override IAsyncEnumerable<DocumentFileVersion> GetValuesAsync()
	{
		return Cache;
	}
}
