using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Connectivity.Dynamics;

namespace UniversalMigrator.Common.Dynamics.Caching;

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

public class AccountQuery : ApiQuery<AccountJson>;

public class ContactQuery : ApiQuery<ContactJson>;

public class UserQuery : ApiQuery<SystemUserJson>;

public class ActivityPartyQuery : ApiQuery<ActivityPartyJson>;

/// <summary>
/// The parties (senders, recipients, attendees) of every activity, by the activity's id.
/// </summary>
public class ActivityPartyCache_ByActivity : AsyncLookup<string, ActivityPartyJson>.FromQuery<ActivityPartyQuery>
{
	protected override string GetId(ActivityPartyJson Input) => Input.Activity_Id.Coalesce();

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
