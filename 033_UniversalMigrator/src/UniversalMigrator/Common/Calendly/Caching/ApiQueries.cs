using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Calendly;

namespace UniversalMigrator.Common.Calendly.Caching;

public class UserApiQuery : ApiQuery<UserJson>;

public class UserApiCache : AsyncDictionary<long, UserJson, UserJson>.FromQuery<UserApiQuery>;

public class UserCategoryApiQuery : ApiQuery<UserCategoryJson>;

public class EventApiQuery : ApiQuery<EventJson>;

/// <summary>
/// The event types in full: the list gives only each type's id and owner, and each is then read
/// under its owner.
/// </summary>
public class EventCategoryApiQuery : ApiQuery<EventCategoryJson>
{
	protected override async IAsyncEnumerable<EventCategoryJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Summary in ApiClient.EventCategories.ListAsync(Token).DefaultAwait())
		{
			if (await ApiClient.EventCategories.GetAsync(Summary.Owner_Id, Summary.Id, Token).DefaultAwait() is { } Item)
				yield return Item;
		}
	}
}

public class EventCategoryApiCache : AsyncDictionary<long, EventCategoryJson, EventCategoryJson>.FromQuery<EventCategoryApiQuery>;

/// <summary>
/// The routing forms in full: the list gives only each form's summary, and each is then read by
/// its id.
/// </summary>
public class RoutingFormApiQuery : ApiQuery<RoutingFormJson>
{
	protected override async IAsyncEnumerable<RoutingFormJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Summary in ApiClient.RoutingForms.ListAsync(Token).DefaultAwait())
		{
			if (await ApiClient.RoutingForms.GetAsync(Summary.Id, Token).DefaultAwait() is { } Item)
				yield return Item;
		}
	}
}

public class RoutingFormApiCache : AsyncDictionary<long, RoutingFormJson, RoutingFormJson>.FromQuery<RoutingFormApiQuery>;

/// <summary>
/// The submissions of every routing form in the routing form cache, each form's list read on its
/// own and merged under the web-request concurrency limit.
/// </summary>
public class RoutingFormInstanceSummaryApiQuery : ApiQuery<RoutingFormInstanceSummaryJson>
{
	public required RoutingFormApiCache RoutingForms { protected get; init; }

	protected override IAsyncEnumerable<RoutingFormInstanceSummaryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> RoutingForms.SafeValues
			.Select(x => ApiClient.RoutingFormInstances(x.Id).ListAsync(Token))
			.MergeAsync(() => AgentConcurrency.WebRequests);
}
