/*
 * Gathers comments for every matter in MatterBaseApiCache and merges them into one stream.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class CommentApiQuery :
	ApiQuery<CommentJson>
{
	public required MatterBaseApiCache Cache
		{ protected get; init; }

	
	/// <summary>
	/// Each matter's Id and Uuid select its comment stream, and MergeAsync interleaves these
	/// streams under AgentConcurrency.WebRequests.
	/// </summary>
	protected override IAsyncEnumerable<CommentJson> GetValuesAsync(
			ApiClientScope ApiClient,
			CancellationToken Token) =>
		Cache.SafeValues.Select(x =>
				ApiClient.Comments(x.Id, x.Uuid).EnumerateAsync(CancellationToken.None)).
			MergeAsync(() => AgentConcurrency.WebRequests);
}
