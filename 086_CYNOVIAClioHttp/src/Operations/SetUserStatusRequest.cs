/*
 * Enables or disables a user with an authenticated POST. It then fetches that user again through
 * the client's Users item operation, so the caller gets the user as read after the change rather
 * than the POST reply.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Http.Operations;

public class SetUserStatusRequest<TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>
    where TJson : class
{
    protected long UserId { get; private set; }
    protected bool Enabled { get; private set; }
    protected ApiClient Client { get; private set; }

    private static readonly string Fields = CYNOVIA.Clio.Http.Fields.FieldExtractor.Default.Extract<TJson>();

    public SetUserStatusRequest(long UserId, bool Enabled, ApiClient Client)
    {
        this.UserId = UserId;
        this.Enabled = Enabled;
        this.Client = Client;
    }

    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        var Payload = RequestJson.Empty() + FieldsRequestJson.Create(Fields);
        // The flag picks the final path segment: true posts to /users/{UserId}/enable and false to
        // /users/{UserId}/disable.
        var Action = Enabled ? "enable" : "disable";
        var Request = Client.AuthenticatedRequest
            .HttpPost()
            .Uri($"https://{Client.Shard.HostName}/users/{UserId}/{Action}")
            .JsonContent(Payload.GetContent(), ConfiguredJsonSerializers.Http);
        await Client.AuthenticatedSender.SendAsync(Request, Token);
        return await Client.Users.GetItem.WithId<TJson>(UserId).InvokeAsync();
    }
}
