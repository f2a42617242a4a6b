using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// The staff's user and person ids, looked up by user id.
/// </summary>
public class UserPersonApiCache_ByUserId
	: AsyncLookup<string, UserPersonJson, UserPersonJson>.FromQuery<UserPersonApiCache>
{
	protected override string GetId(UserPersonJson Input) => Input.UserId!;
}
