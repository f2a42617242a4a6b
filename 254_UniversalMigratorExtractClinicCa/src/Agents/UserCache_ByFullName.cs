/*
 * Indexes the users supplied by UserCache by their FullName, so a user can be looked up by full
 * name.
 */
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class UserCache_ByFullName : AsyncLookup<string, User>
{
	public required UserCache Cache { protected get; init; }

	protected override string GetId(User Input) => Input.FullName;
	protected override IAsyncEnumerable<User> GetValuesAsync() => Cache;
}
