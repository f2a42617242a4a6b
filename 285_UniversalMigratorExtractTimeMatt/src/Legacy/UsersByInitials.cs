/*
 * Indexes the users enumerated from Cache by the Coalesce result of their primary staff initials,
 * for asynchronous lookup by initials.
 */
using static System.StringExtensions;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal class UsersByInitials : AsyncLookup<string, User>
{
	public required UserCache Cache { protected get; init; }

	protected override string GetId(User Input)
	{
		return Input.Primary_Staff_Initials.Coalesce();
	}

	protected override IAsyncEnumerable<User> GetValuesAsync()
	{
		return Cache;
	}
}
