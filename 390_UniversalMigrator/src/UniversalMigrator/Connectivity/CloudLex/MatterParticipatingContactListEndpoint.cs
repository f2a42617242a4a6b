/*
 * Fetches the parties of one matter from API host 1, either as the direct parties list or through
 * the template-based route. Both methods need a MatterId above zero and otherwise return null
 * without a request. Each stamps MatterId onto a non-null reply as Matter_Id.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public class MatterParticipatingContactListEndpoint : Endpoint
{
    public required long? MatterId { get; init; }

    public async Task<MatterParticipatingContactListJson?> GetAsync(CancellationToken Token = default)
    {
        MatterParticipatingContactListJson? reply = default;
        if (MatterId is long MatterId0 and > 0)
        {
            reply = await GetJsonAsync<MatterParticipatingContactListJson>(
                ApiClient.DefaultSender,
                // MatterEdit is on host 1
                ApiClient.Shard.ApiHost1.AbsoluteUri($"matteredit/{MatterId}/parties-list"),
                Token
            );
            if (reply is not null)
            {
                // The with-expression builds a new record with Matter_Id set, and that record
                // replaces the reply from the API.
                reply = reply with
                {
                    Matter_Id = MatterId,
                };
            }
        }
        return reply;
    }

    public async Task<MatterParticipatingContactListViaTemplateJson?> GetViaTemplatesAsync(CancellationToken Token = default)
    {
        MatterParticipatingContactListViaTemplateJson? reply = default;
        if (MatterId is long MatterId0 and > 0)
        {
            // In this route the id follows the path segment, whereas the parties-list route above
            // puts it before the segment.
            reply = await GetJsonAsync<MatterParticipatingContactListViaTemplateJson>(
                ApiClient.DefaultSender,
                // MatterEdit is on host 1
                ApiClient.Shard.ApiHost1.AbsoluteUri($"matteredit/parties-list-via-template/{MatterId}"),
                Token
            );
            if (reply is not null)
            {
                reply = reply with
                {
                    Matter_Id = MatterId,
                };
            }
        }
        return reply;
    }
}
