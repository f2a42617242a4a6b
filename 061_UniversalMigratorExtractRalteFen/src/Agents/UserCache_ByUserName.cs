/*
 * Indexes UserCache's users by user name, so that records naming a user can be resolved to an id.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class UserCache_ByUserName : AsyncLookup<string, User, User>.FromQuery<UserCache>
{
	protected override string GetId(User Input) => Input.UserName;
}
