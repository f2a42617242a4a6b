using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LexWorkplace.Agents;

namespace UniversalMigrator.Extract.LexWorkplace;

/// <summary>
/// Streams every item of one JSON type from the default API client, signed in as the default user;
/// by default from the type's get-all endpoint.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Without a default client or user the query is empty.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is { } ApiClient && ApiClients.DefaultUser is { } User)
		{
			await foreach (var Item in GetValuesAsync(ApiClient, User, Token).WithCancellation(Token).DefaultAwait())
				yield return Item;
		}
	}

	/// <summary>
	/// A type whose endpoint cannot list everything throws.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient? ApiClient, UserJson? User, CancellationToken Token) =>
		ApiClient?.GetEndpoint<TJson>() is IGetAllEndpoint<TJson> Endpoint
			? Endpoint.ToAsyncEnumerable(Token)
			: throw new OperationNotImplementedForTypeException<TJson>();
}

public class ContactQuery : ApiQuery<ContactJson>;

public class ContactTagQuery : ApiQuery<ContactTagJson>;

public class DocumentStatusQuery : ApiQuery<DocumentStatusJson>;

public class DocumentTagQuery : ApiQuery<DocumentTagJson>;

public class DocumentTypeQuery : ApiQuery<DocumentTypeJson>;

public class MatterTypeQuery : ApiQuery<MatterTypeJson>;

public class OfficeQuery : ApiQuery<OfficeJson>;

public class MatterQuery : ApiQuery<MatterJson>;

/// <summary>
/// The matters, by id.
/// </summary>
public class MatterCache : AsyncDictionary<long, MatterJson>.FromQuery<MatterQuery>;

/// <summary>
/// The groups of the group listing.
/// </summary>
public class GroupQuery : AsyncQuery<GroupJson>
{
	public required GroupResponseCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<GroupJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var Group in (Cache.Value?.Groups).EmptyIfNull())
			yield return Group;
	}
}

/// <summary>
/// The users of the group listing.
/// </summary>
public class GroupUserQuery : AsyncQuery<GroupUserJson>
{
	public required GroupResponseCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<GroupUserJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var User in (Cache.Value?.Users).EmptyIfNull())
			yield return User;
	}
}

public class GroupCache : AsyncArray<GroupJson>.FromQuery<GroupQuery>;

public class GroupMembershipCache : AsyncArray<GroupMembershipJson>.FromQuery<GroupMembershipQuery>;

public class GroupUserCache : AsyncDictionary<long, GroupUserJson>.FromQuery<GroupUserQuery>;

/// <summary>
/// The group users by display name, ignoring case (the records name their authors by name).
/// </summary>
public class GroupUserCache_ByName : AsyncLookup<string, GroupUserJson, GroupUserJson>.FromQuery<GroupUserCache>
{
	protected override string GetId(GroupUserJson Input) => Input.Name!;

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// The group users by their sign-in subject (the memberships name their users by it).
/// </summary>
public class GroupUserCache_BySub : AsyncLookup<string, GroupUserJson, GroupUserJson>.FromQuery<GroupUserCache>
{
	protected override string GetId(GroupUserJson Input) => Input.Sub!;
}

public class MatterTagQuery : ApiQuery<MatterTagJson>;
