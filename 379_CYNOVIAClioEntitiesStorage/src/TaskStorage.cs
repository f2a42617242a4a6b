/*
 * Flattens a task JSON item into one storage row. Status, priority, dates, flags, the time
 * estimate and the cascading offset settings are copied directly. Each nested reference (assigner,
 * assignee, matter, task type and cascading source) is reduced to its id.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TaskStorage : StorageBase<long, TaskJson>
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public TextFormat? Description_Text_Type { get; set; }
    public TaskJsonStatus Status { get; set; }
    public TaskJsonPriority Priority { get; set; }
    public DateTimeOffset? Due_At { get; set; }
    public DateTimeOffset? Completed_At { get; set; }
    /// <summary>
    /// new() on bool gives false. From overwrites both flags, so this default shows only on rows
    /// never passed through From.
    /// </summary>
    public bool Notify_Completion { get; set; } = new ( );
    public bool Statute_Of_Limitations { get; set; } = new ( );
    public long? Cascading_Offset { get; set; }
    public TaskJsonOffsetType? Cascading_Offset_Type { get; set; }
    public TaskJsonOffsetPolarity? Cascading_Offset_Polarity { get; set; }
    public long? Time_Estimated { get; set; }
    public long? Assigner_Id { get; set; }
    public long? Assignee_Id { get; set; }
    public ContactOrUserType? Assignee_Type { get; set; }
    public long? Matter_Id { get; set; }
    public long? Task_Type_Id { get; set; }
    public long? Cascading_Original_Id { get; set; }
    public override void From (TaskJson Item)
    {
        base.From(Item);
        Name = Item.Name;
        Description = Item.Description;
        Description_Text_Type = Item.Description_Text_Type;
        Status = Item.Status;
        Priority = Item.Priority;
        Due_At = Item.Due_At;
        Completed_At = Item.Completed_At;
        Notify_Completion = Item.Notify_Completion;
        Statute_Of_Limitations = Item.Statute_Of_Limitations;
        Cascading_Offset = Item.Cascading_Offset;
        Cascading_Offset_Type = Item.Cascading_Offset_Type;
        Cascading_Offset_Polarity = Item.Cascading_Offset_Polarity;
        Time_Estimated = Item.Time_Estimated;
        Assigner_Id = Item.Assigner?.Id;
        Assignee_Id = Item.Assignee?.Id;
        // The id and the type both come from the same Assignee object, so a missing assignee makes
        // both null together.
        Assignee_Type = Item.Assignee?.Type;
        Matter_Id = Item.Matter?.Id;
        Task_Type_Id = Item.Task_Type?.Id;
        // The id of Cascading_Source is stored in Cascading_Original_Id; it is null when the task
        // has no source.
        Cascading_Original_Id = Item.Cascading_Source?.Id;
    }
}
