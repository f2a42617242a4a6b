/*
 * Lists every matter's documents level by level through the default API client and yields each
 * one; with no default client it yields nothing. Each round lists all pending (matter, parent)
 * pairs concurrently, starting at parent 0 for each matter, and folders found become the next
 * round's pairs.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class DocumentContentByActivityIdApiCache : DictionaryApiCache<long, DocumentContentJson>
{
	public required MatterReportItemApiCache Matters { protected get; init; }
	protected override async IAsyncEnumerable<DocumentContentJson> GetValuesAsync()
	{
		if (ApiClients.DefaultClient is not { } ApiClient)
			yield break;
		var Next = new List<(long? MatterId, long ParentId)>(
			Matters.SafeValues.Select(x => ((long?)x.Matter_MatterLinkId, 0L)));
		while (Next.Any())
		{
			// The snapshot lets Next collect the next level while this level is still being
			// listed.
			var Current = Next.ToList();
			Next.Clear();
			await foreach (var Document in Current
				.Select(x => ApiClient.Document.ListAsync(x.MatterId, x.ParentId))
				.MergeAsync(Concurrent_Http_Requests, () => AgentConcurrency.WebRequests)
				.DefaultAwait())
			{
				yield return Document;
				if (Document.IsFolder)
					Next.Add((Document.MatterId, Document.DocumentId.GetValueOrDefault()));
			}
		}
	}
}
