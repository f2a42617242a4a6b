using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

public class UserApiCache : ApiCache<long, UserJson>;

public class TimeKeeperApiCache : ApiCache<string, TimeKeeperJson>;

public class AttorneyApiCache : ApiCache<string, AttorneyJson>;

public class InvoiceApiCache : ApiCache<string, InvoiceJson>;

public partial class ActivityCodeTaskApiCache : ApiCache<string, ActivityCodeTaskJson>;

/// <summary>
/// The users by user name (ignoring case); names can repeat, hence a lookup.
/// </summary>
public class UserApiCache_ByUserName : AsyncLookup<string, UserJson>
{
	public required UserApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<UserJson> GetValuesAsync() => Cache;

	protected override string? GetId(UserJson Input) => Input.UserName;

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// The users by full name (ignoring case); names can repeat, hence a lookup.
/// </summary>
public class UserApiCache_ByFullName : AsyncLookup<string, UserJson>
{
	public required UserApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<UserJson> GetValuesAsync() => Cache;

	protected override string? GetId(UserJson Input) => Input.FullName;

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
