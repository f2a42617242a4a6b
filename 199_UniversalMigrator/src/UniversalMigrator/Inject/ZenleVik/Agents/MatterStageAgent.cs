/*
 * Maps each matter-stage packet to a stage on the target API by name. It reuses an existing stage
 * whose name equals the packet's computed subject, and otherwise upserts a new stage with metadata
 * attached.
 */
namespace UniversalMigrator.Inject.ZenleVik.Agents;

class MatterStageAgent : Agent<MatterStagePacket, Include_MatterStage, JsonBase<long>>
{

    public required Map_Id_To_Result<UserPacket, long> Users
    {
        protected get;
        init;
    }

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<JsonBase<long>?> InjectItemAsync(Frame<MatterStagePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient,
        UserJson User)
    {
        JsonBase<long>? Result = null;

        var Subject = Input.Final.Subject_Computed();

        // All stages are listed for every item, and the first one whose name matches exactly is
        // reused.
        Result ??= (await ApiClient.MatterStage.ListAsync().ToListAsync()).Where(x => x.Name.AsText().Equals(Subject)).FirstOrDefault();

        if (Result == null)
        {
            MatterStageCommand Request = new()
            {
                Name = Subject
            };
            Request = Request.WithMeta(Context.Logger, Input.Final, Users);
            // The upsert is keyed by the frame's own result id.
            Result = await Concurrent_Http_Requests.InvokeAsync(() =>
                  ApiClient.MatterStage.UpsertAsync(Input.Result.Id, Request));
        }

        return Result;
    }
}
