using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record TaskEntryJson : UuidBase<long>
{
    /// <summary>
    /// true
    /// </summary>
    public required bool Active { get; init; }

    public required ModuleJson Module { get; init; }

    /// <summary>
    /// "Read and submit the response for Facebook. Do after 19th field is filled"
    /// </summary>
    public required string Title { get; init; }

    /// <summary>
    /// "2015-06-04"
    /// </summary>
    public required DateOnly? List_Date { get; init; }

    /// <summary>
    /// "2015-06-28"
    /// </summary>
    public required DateOnly? Due_Date { get; init; }

    /// <summary>
    /// { "value_id": 2, "value_name": "Finish Date" }
    /// </summary>
    public required LookupValueJson? Task_Type { get; init; }

    /// <summary>
    /// true
    /// </summary>
    public required bool Deadline { get; init; }

    /// <summary>
    /// { "value_id": 3, "value_name": "Advisory" }
    /// </summary>
    public required LookupValueJson? Deadline_Type { get; init; }

    /// <summary>
    /// false
    /// </summary>
    public required bool Private { get; init; }

    /// <summary>
    /// false
    /// </summary>
    public required bool Completed { get; init; }

    /// <summary>
    /// Can be null even when Completed is true, so code must not assume a completer exists.
    /// </summary>
    public required UserReferenceJson? Completed_By { get; init; }

    /// <summary>
    /// "2015-06-09"
    /// </summary>
    public required DateOnly? Completed_Date { get; init; }

    /// <summary>
    /// Null means the field was absent; an empty array means no users were assigned.
    /// </summary>
    public required ImmutableArray<UserReferenceJson>? Users { get; init; }

    public required LookupValueJson? Program { get; init; }
    public required string? Statute_Of_Limitations { get; init; }

    public required UserReferenceJson? Created_By { get; init; }

    /// <summary>
    /// "2012-07-04"
    /// </summary>
    public required DateOnly? Created_Date { get; init; }

    /// <summary>
    /// Adds nothing to the base display; the title is not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    #region Derived properties

    /// <summary>
    /// The service sends this record's identifier as "task_uuid", so the override maps that JSON
    /// name onto the inherited Uuid.
    /// </summary>
    [JsonPropertyName("task_uuid")]
    public override string? Uuid { get => base.Uuid; init => base.Uuid = value; }
    #endregion
}
