/*
 * Lists only the document file versions that are their own parent, such as Id "7" with ParentId
 * "7", taken from the version cache's SafeValues.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentFileCache
	: AsyncDictionary<string, DocumentFileVersion>
{
	public required DocumentFileVersionCache Cache { protected get; init; }

	protected override IAsyncEnumerable<DocumentFileVersion> GetValuesAsync()
	{
		return Cache
			.SafeValues
			.Where(x => x.Id == x.ParentId)
			.ToAsyncEnumerable();
	}
}
