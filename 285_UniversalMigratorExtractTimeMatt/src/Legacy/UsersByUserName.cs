/*
 * Indexes the users enumerated from Cache by UserName, which is asserted non-null, for
 * asynchronous lookup.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal class UsersByUserName : AsyncLookup<string, User>
{
	public required UserCache Cache { protected get; init; }

	protected override string GetId(User Input)
	{
		return Input.UserName!;
	}

	protected override IAsyncEnumerable<User> GetValuesAsync()
	{
		return Cache;
	}
}
