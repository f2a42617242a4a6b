using UniversalMigrator.Common.Tornedex.Agents;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Common.Tornedex.Caching;

/// <summary>
/// Reads every row of one table through the default client's endpoint for <typeparamref name="TJson"/>;
/// with no signed-in client it reads nothing.
/// </summary>
public class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		var Result = AsyncEnumerable.Empty<TJson>();

		if (ApiClients.DefaultClient is ApiClient Client)
		{
			Result = (Client.TryGetEndpoint<TJson>() ?? throw new OperationNotImplementedForTypeException<TJson>()).ListAsync(Token);
		}

		return Result;
	}
}
