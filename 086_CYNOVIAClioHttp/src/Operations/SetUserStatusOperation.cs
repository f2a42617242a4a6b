/*
 * Builds a SetUserStatusRequest from a user id and an enable flag, reusing the stored client;
 * ByRequest<T> picks the JSON shape of the user returned afterwards.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class SetUserStatusOperation<TJson> where TJson : class
{
    protected ApiClient Client { get; private set; }

    public SetUserStatusOperation(ApiClient Client)
    {
        this.Client = Client;
    }

    public SetUserStatusRequest<TJson> ByRequest(long UserId, bool Enabled)
        => ByRequest<TJson>(UserId, Enabled);

    public SetUserStatusRequest<T> ByRequest<T>(long UserId, bool Enabled) where T : class
        => new SetUserStatusRequest<T>(UserId, Enabled, Client);
}
