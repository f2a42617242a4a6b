/*
 * Base for queries that need a signed-in client and user. The parameterless GetValuesAsync builds
 * an ApiQueryContext from the default client and user and hands it to the subclass overload.
 * ApiCache binds such a query to a dictionary keyed by string.
 */
namespace UniversalMigrator.Common.Zoho;

public record ApiQueryContext : DisplayRecord
{
	public required Connectivity.Zoho.ApiClient ApiClient { get; init; }

	public required Connectivity.Zoho.UserJson ApiUser { get; init; }

	public required string ApiUserId { get; init; }
}

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiQueryContext Context, CancellationToken Token);

	public required Agents.ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		// Stays empty, and the subclass is never called, unless a default client, a default user
		// and that user's id are all present.
		IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

		if (ApiClients.DefaultClient is { } Client && ApiClients.DefaultUser is { } User && User.Id is { } UserId)
		{
			ApiQueryContext Context = new()
			{
				ApiClient = Client,
				ApiUser = User,
				ApiUserId = UserId,
			};

			Result = GetValuesAsync(Context, Token);
		}

		return Result;
	}
}

public class ApiCache<TJson, TQuery> : AsyncDictionary<string, TJson, TJson>.FromQuery<TQuery>
	where TQuery : ApiQuery<TJson>
{
}
