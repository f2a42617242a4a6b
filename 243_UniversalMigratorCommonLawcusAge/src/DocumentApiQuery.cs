/*
 * Gathers document contents for every matter in MatterBaseApiCache into one merged stream.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class DocumentApiQuery :
	ApiQuery<DocumentContentJson>
{
	public required MatterBaseApiCache Cache
		{ protected get; init; }

	
	/// <summary>
	/// Each matter's Id and Uuid select its document stream, and MergeAsync combines these streams
	/// under AgentConcurrency.WebRequests.
	/// </summary>
	protected override IAsyncEnumerable<DocumentContentJson> GetValuesAsync(
			ApiClientScope ApiClient,
			CancellationToken Token) =>
		Cache.SafeValues.Select(x =>
				ApiClient.Documents(x.Id, x.Uuid).EnumerateAsync(CancellationToken.None)).
			MergeAsync(() => AgentConcurrency.WebRequests);
}
