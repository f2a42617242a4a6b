/*
 * Groups users by Links.Participant; users with no Links get a null key.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class UserApiCache_ByContactId : AsyncLookup<long?, UserJson, UserJson>.FromQuery<UserApiCache>
	{
        protected override long? GetId(UserJson Input) => Input.Links?.Participant;
    }
}
