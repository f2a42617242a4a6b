/*
 * User endpoint keyed by long ids that adds a current-user lookup, built on its own URI
 * configuration, and a status-setting operation that receives only the client.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class UserEndpoint : Endpoint<long, UserJson>
{
    public GetCurrentUserOperation<UserJson> GetCurrentUser { get; }

    public SetUserStatusOperation<UserJson> SetUserStatus { get; }

    public UserEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
        GetCurrentUser = new GetCurrentUserOperation<UserJson>(GetCurrentUserUri, Client);
        SetUserStatus = new SetUserStatusOperation<UserJson>(Client);
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Users);

    /// <summary>
    /// This property is virtual and is read in the constructor, so a subclass override takes effect
    /// there. The override runs before the subclass constructor body and must not depend on it.
    /// </summary>
    protected virtual UriConfiguration GetCurrentUserUri => UriConfigurations.Users_CurrentUser;
}
