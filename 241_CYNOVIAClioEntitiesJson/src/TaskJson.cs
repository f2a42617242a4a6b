using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A Clio Task represents the data-item about a singular task. Each task has a many-one relationship with a given matter. 
/// It has a due-date, an assignee, assigner and description.
/// </summary>
public record TaskJson : JsonBase<long, TaskJson>
{
    /// <summary>
    /// Required means the JSON must carry the property, but the value may still be null.
    /// </summary>
    public required string? Name
    {
        get;
        init;
    }
    /// <summary>
    /// Detailed description of the task.
    /// </summary>
    /// <remarks>
    /// Null when no description is displayed.
    /// </remarks>
    public required string? Description
    {
        get;
        init;
    }
    /// <summary>
    /// The format of the <see cref="Description"/>.
    /// </summary>
    public TextFormat? Description_Text_Type
    {
        get;
        init;
    }

    /// <summary>
    /// Current status of completion of this task. UI-visible names: New, In Progress, and completed.
    /// </summary>
    public required TaskJsonStatus Status
    {
        get;
        init;
    }
    /// <summary>
    /// Priority of the task. UI-visible names: low, normal (no priority), high, and urgent.
    /// </summary>
    public required TaskJsonPriority Priority
    {
        get;
        init;
    }

    /// <summary>
    /// The date by which this task is due, when applicable.
    /// </summary>
    public DateTimeOffset? Due_At
    {
        get;
        init;
    }
    /// <summary>
    /// Date when it has been marked to be completed (i.e. <see cref="Status"/> == <see cref="TaskJsonStatus.Complete"/>).
    /// </summary>
    public DateTimeOffset? Completed_At
    { 
        get; 
        init;
    }

    /// <summary>
    /// When true (and <see cref="Status"/> == <see cref="TaskJsonStatus.Complete"/>), a notification is sent to the 
    /// assigner, matter-assigned users, and the created-by user.
    /// </summary>
    public required bool Notify_Completion 
    { 
        get;
        init;
    }

    /// <summary>
    /// Required like Notify_Completion, so both flags must be present in every payload even when
    /// false.
    /// </summary>
    public required bool Statute_Of_Limitations
    {
        get;
        init;
    }
    /// <summary>
    /// Defines the duration relative to the calculated deadline-date. A value of 1 indicates one unit 
    /// of duration. A value of 2 indicates two units of duration. 
    /// </summary>
    /// <remarks>
    /// A <see cref="TaskJson"/> is cascading when <c>this <b>is not</b> null</c>.
    /// </remarks>
    public long? Cascading_Offset
    {
        // Read together with Cascading_Offset_Type and Cascading_Offset_Polarity; an offset of 2
        // means two units of the chosen type, applied before or after the source's due date.
        get;
        init;
    }
    /// <summary>
    /// Defines how <see cref="Cascading_Offset"/> should be interpreted.
    /// </summary>
    public TaskJsonOffsetType? Cascading_Offset_Type
    {
        get;
        init;
    }
    /// <summary>
    /// Defines if the relative time offset occurs before or after the <see cref="Cascading_Source"/>'s due date.
    /// </summary>
    public TaskJsonOffsetPolarity? Cascading_Offset_Polarity
    {
        get;
        init;
    }

    /// <summary>
    /// Estimated time to complete the task.
    /// </summary>
    public long? Time_Estimated
    {
        get;
        init;
    }

    /// <summary>
    /// The user that assigned this task.
    /// </summary>
    public IdReferenceJson<long, UserJson>? Assigner
    {
        get;
        init;
    }
    /// <summary>
    /// The primary assignee (Contact or User) for this task.
    /// </summary>
    public ContactOrUserJson? Assignee
    {
        get; 
        init;
    }
    /// <summary>
    /// All Contacts or Users that this task is assigned to, or null when the field is not fetched.
    /// </summary>
    public ImmutableArray<ContactOrUserJson>? Assignees
    {
        // The nullable wrapper tells apart a field that was not fetched (null) from a task with no
        // assignees (empty array).
        get; 
        init;
    }

    /// <summary>
    /// The description or user-defined categorization of the <see cref="TaskJson"/>.
    /// </summary>
    public IdReferenceJson<long, TaskTypeJson>? Task_Type
    {
        get;
        init;
    }
    /// <summary>
    /// The matter in which this task resides.
    /// </summary>
    public IdReferenceJson<long, MatterJson>? Matter
    {
        get; 
        init;
    }

    /// <summary>
    /// The task this task cascades from when <see cref="Cascading_Offset"/> is not null.
    /// </summary>
    public IdReferenceJson<long, TaskJson>? Cascading_Source
    {
        // Only meaningful while Cascading_Offset is not null.
        get;
        init;
    }   

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Status and Priority both go to the Status section, so the summary shows them side by
        // side after the name.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.Add(Status).Status.Add(Priority);
    }
}
