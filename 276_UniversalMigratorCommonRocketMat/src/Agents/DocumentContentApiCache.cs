/*
 * Re-keys the documents gathered by the activity-based document cache by their document id.
 */
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class DocumentContentApiCache : DictionaryApiCache<long, DocumentContentJson>
{
	public required DocumentContentByActivityIdApiCache Documents { protected get; init; }
	protected override long GetId(DocumentContentJson Input) => Input.DocumentId.GetValueOrDefault();
	/// <summary>
	/// Entries without a DocumentId are dropped here, so none of them ends up keyed by a default
	/// id.
	/// </summary>
	protected override IAsyncEnumerable<DocumentContentJson> GetValuesAsync() => Documents.SafeValues.Where(x => x.DocumentId.HasValue).ToAsyncEnumerable();
}
