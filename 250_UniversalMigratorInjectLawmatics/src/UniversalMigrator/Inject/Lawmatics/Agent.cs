/*
 * Base class for the Lawmatics injector agents. It restricts the action plan to frames that can be
 * inserted or updated, picks an API client and the default user for each frame, and hands both to
 * the derived overload inside an AgentContext. Results are turned into ids, view links and JSON
 * nodes through the shared API client serializer, and small helpers fill in a missing creator id
 * and work out completion times.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Common.Lawmatics.Json;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Inject.Lawmatics.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Lawmatics;

internal abstract class Agent<TPacket, TOptions, TJson> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
    where TPacket : Packet, new()
    where TOptions : class
{
    protected abstract Task<TJson> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext);

    protected static int MaxAttempts { get; } = 10;

    public required UserApiClientLookup ApiClients { protected get; init; }

    public required Data_Insert Data_Insert { protected get; init; }

    public required Data_Update Data_Update { protected get; init; }

    /// <summary>
    /// Only frames that pass WhereCanUpsert against the insert and update data sets reach the
    /// action plan.
    /// </summary>
    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet) => DbSet.WhereCanUpsert(Data_Insert, Data_Update);

    /// <summary>
    /// Person and company results are wrapped in a PolymorphicResult before serializing, so the id
    /// string carries which kind it is; other results use the base id.
    /// </summary>
    protected override string GetResultId(object Result) => Result switch {
        PersonJson Rows => PolymorphicResult.Create(Rows).SerializeToString(),
        CompanyJson Model => PolymorphicResult.Create(Model).SerializeToString(),
        _ => base.GetResultId(Result)
    };

    protected sealed override async Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        TJson? Output = default;

        // If no client fits this frame, or there is no default user, the derived overload is
        // skipped and the default value is returned.
        if (ApiClients.BestOrDefault([Input]) is { } ApiClient && ApiClients.DefaultUser is { } User) Output = await InjectItemAsync(Input, Context, new(){ApiClient = ApiClient, User = User});

        return Output;
    }

    protected override string GetResultViewUrl(object Result) => ApiClients.DefaultClient?.GetViewUri(Result) ?? string.Empty;

    /// <summary>
    /// Sets Created_By_Id to the user only when it is missing; a value already present is kept.
    /// </summary>
    protected static T Fix<T>(T Input, string UserId) where T : Command => Input.Created_By_Id.IsMissing ? (T)((Command)Input with{Created_By_Id = UserId}) : Input;

    /// <summary>
    /// Example: a date of 10:00 and a duration of 30 minutes give 10:30. A duration without a date
    /// is ignored, and with no date the result is the current time.
    /// </summary>
    protected static DateTimeOffset GetCompletedAt(DateTimeOffset? Date, TimeSpan? Duration)
    {
        var Output = DateTimeOffset.Now;

        if (Date is { } DateNotNull)
        {
            Output = DateNotNull;

            if (Duration is { } DurationNotNull) Output += DurationNotNull;
        }

        return Output;
    }

    protected override JsonNode? SerializeToNode<TInput>(TInput Input) => ApiClientSerializer.Instance.SerializeToNode(Input);
}
