using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Common.LollyLaw.Agents;
using UniversalMigrator.Connectivity.LollyLaw;

namespace UniversalMigrator.Common.LollyLaw;

/// <summary>
/// Base for queries that read one record type through the default signed-in client: the pages of
/// the client's query endpoint for that type, or else its whole listing.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		// With no default client the query yields nothing.
		return ApiClients.DefaultClient is { } ApiClient
			? GetValuesAsync(ApiClient, Token)
			: AsyncEnumerable.Empty<TJson>();
	}

	protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		switch (ApiClient.GetEndpoint<TJson>())
		{
			case IQueryEndpoint<TJson> Endpoint:
				await foreach (var Item in Endpoint.GetQuery().WithCancellation(Token).DefaultAwait())
					yield return Item;
				break;
			case IListAllEndpoint<TJson> Endpoint:
				foreach (var Item in (await Endpoint.ListAllAsync(Token).DefaultAwait()).EmptyIfNull())
					yield return Item;
				break;
			default:
				throw new OperationNotImplementedForTypeException<TJson>();
		}
	}
}

public class ActivityApiQuery : ApiQuery<ActivityJson>;
public class CaseTypeApiQuery : ApiQuery<CaseTypeJson>;
public class ContactSummaryApiQuery : ApiQuery<ContactSummaryJson>;
public class GroupApiQuery : ApiQuery<GroupJson>;
public class InvoiceApiQuery : ApiQuery<InvoiceJson>;
public class MatterApiQuery : ApiQuery<MatterJson>;
public class TaskEntryApiQuery : ApiQuery<TaskEntryJson>;
public class UserApiQuery : ApiQuery<UserJson>;

/// <summary>
/// The contacts' summaries, read once for the agents that each go through every contact.
/// </summary>
public class ContactSummaryApiCache : AsyncDictionary<long, ContactSummaryJson, ContactSummaryJson>.FromQuery<ContactSummaryApiQuery>;

/// <summary>
/// The signed-in user's account, with the firm's preferences, as the default client reads it.
/// </summary>
public class MeApiQuery : ApiQuery<MeJson>
{
	protected override async IAsyncEnumerable<MeJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		if (await ApiClient.User.GetMeAsync(Token).DefaultAwait() is { } Me)
			yield return Me;
	}
}

/// <summary>
/// The signed-in user's account, read once; null when the service gave none.
/// </summary>
public class MeApiCache : AsyncValue<MeJson?>.FirstOrDefault<MeApiQuery>;
