/*
 * Fetches and models the users attached to a matter. GetAsync requests the matter resource from
 * the shard's second API host and returns a record with one nullable user array per role, then
 * stamps the matter id onto that record.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public class MatterParticipatingUserListEndpoint : Endpoint<MatterNoteJson>
{
    public required long? MatterId { get; init; }

    public async Task<MatterParticipatingUserListJson?> GetAsync(CancellationToken Token = default)
    {
        MatterParticipatingUserListJson? Result = null;

        // A null, zero or negative id skips the request and returns null.
        if (MatterId is > 0)
        {
            Result = await this.GetJsonAsync<MatterParticipatingUserListJson>(ApiClient.DefaultSender, ApiClient.Shard.ApiHost2.AbsoluteUri($"matter/{MatterId}"), Token).DefaultAwait();

            // The copy made with "with" replaces any Matter_Id in the payload with the requested
            // id, so MatterId 42 yields Matter_Id 42.
            if (Result is not null)
                Result = Result with { Matter_Id = MatterId };
        }

        return Result;
    }
}

public record MatterParticipatingUserListJson : JsonRecord
{
    public long? Matter_Id { get; init; }

    public ImmutableArray<MatterParticipantJsonUser>? Attorney { get; init; }

    public ImmutableArray<MatterParticipantJsonUser>? Paralegal { get; init; }

    public ImmutableArray<MatterParticipantJsonUser>? Partner { get; init; }

    public ImmutableArray<MatterParticipantJsonUser>? Staffs { get; init; }

    public ImmutableArray<MatterParticipantJsonUser>? Subscriber { get; init; }
}

public record MatterParticipantJsonUser : JsonRecord, IHasId<long>
{
    [JsonPropertyName("uid")]
    public long Id { get; init; }

    public long IsLead { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
}
