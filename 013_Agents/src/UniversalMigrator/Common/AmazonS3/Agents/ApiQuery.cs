/*
 * Streams JSON values from an API query by passing the default API client to the subclass's
 * per-client enumeration and yielding each result.
 */
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Common.AmazonS3.Agents
{
	public abstract class ApiQuery<TKey, TJson>
		: AsyncQuery<TJson>
	{
		public required ApiClientInfoResults ApiClients { protected get; init; }

		protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
		{
			// If the default client is null, the sequence ends empty without calling the subclass.
			if (ApiClients.DefaultClient is ApiClient client)
			{
				await foreach (var value in GetValuesAsync(client, Token).DefaultAwait().DefaultAwait())
				{
					yield return value;
				}
			}
		}

		protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token);
	}
}
