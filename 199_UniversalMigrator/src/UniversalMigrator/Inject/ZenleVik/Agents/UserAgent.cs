/*
 * Maps each source user onto an existing API user by case-insensitive email match against the
 * cached users, creating none; an email with no match throws.
 */
namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class UserAgent : Agent<UserPacket, Include_User, JsonBase<long>>
{
    public required UserApiCache Users { protected get; init; }

    protected override async Task<JsonBase<long>> InjectItemAsync
        (Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        // If several cached users share the email, the first one wins.
        var ApiUser = Users.Values.Where(x => string.Equals(x.Email, Input.Final.Email, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        if (ApiUser is null)
            throw FrameExceptions.CannotResolveEmailToUser(Input.Final.Email);
        return ApiUser;
    }
}
