/*
 * Loads all users with a single list call and yields them one by one.
 */
namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class UserApiCache : ApiCache<long, UserJson>
{
    protected override async IAsyncEnumerable<UserJson> GetValuesAsync(ApiClient ApiClient)
    {
        // EmptyIfNull guards against a null list.
        foreach (var User in (await ApiClient.User.ListAsync().DefaultAwait()).EmptyIfNull())
        {
            yield return User;
        }
    }
}
