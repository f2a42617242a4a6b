/*
 * Represents one task from JSON: status, priority, assigner, optional matter, dates and the users
 * attached to it.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record TaskEntryJson( ) : JsonRecord, IHasId<long>
{
    public long Task_Id { get; init; }
    public TaskEntryStatus Task_Status { get; init; }
    public TaskEntryPriority Task_Priority { get; init; }
    public long Task_AssignedById { get; init; }
    /// <summary>
    /// Due and completion dates go through DateTimeOffsetEpochJsonConverter instead of the default
    /// date handling, and either may be null.
    /// </summary>
    [JsonConverter( typeof( DateTimeOffsetEpochJsonConverter ) )]
    public DateTimeOffset? Task_DueDate { get; init; }
    public long? Task_CompletedById { get; init; }
    [JsonConverter( typeof( DateTimeOffsetEpochJsonConverter ) )]
    public DateTimeOffset? Task_CompletedDate { get; init; }
    public long? Task_MatterId { get; init; }
    /// <summary>
    /// Subject and description start as empty strings, so they are not null when the JSON leaves
    /// them out.
    /// </summary>
    public string Task_Subject { get; init; } = string.Empty;
    public string Task_Description { get; init; } = string.Empty;
    public ImmutableArray<TaskEntryUserJson>? TaskUsers { get; init; }

    long IHasId<long>.Id => Task_Id;

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder ).Id.Add( Task_Id ).Data.Add( Task_Subject ).Status.Add( Task_Status );
    }
}
