using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A per-user list of templates.
/// </summary>
public record TaskTemplateListJson : JsonBase<long, TaskTemplateListJson>
{
    public required string Name
    {
        get;
        init;
    }
    public required string? Description
    {
        get;
        init;
    }
    public IdReferenceJson<long, PracticeAreaJson>? Practice_Area
    {
        get;
        init;
    }
    public IdReferenceJson<long, UserJson>? Creator
    {
        get;
        init;
    }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}

/// <summary>
/// A per-user task template. Contains the details about a task.
/// </summary>
public record TaskTemplateJson : JsonBase<long, TaskTemplateJson>
{
    /// <summary>
    /// Displayed in the task template list.
    /// </summary>
    public required string Name
    {
        get;
        init;
    }
    public required string? Description
    {
        get;
        init;
    }
    /// <summary>
    /// Not required, so a payload without it leaves the enum's default value.
    /// </summary>
    public TaskJsonPriority Priority
    {
        get;
        init;
    }

    /// <summary>
    /// Whether this task template is private.
    /// </summary>
    public bool Private
    {
        // Not required; a missing value reads as false.
        get;
        init;
    }

    /// <summary>
    /// Required, so a template cannot be read without a link to its list.
    /// </summary>
    public required IdReferenceJson<long, TaskTemplateListJson> Task_Template_List
    {
        get;
        init;
    }
    public required IdReferenceJson<long, UserJson> Template_Creator
    {
        get;
        init;
    }

    /// <summary>
    /// Null when not fetched.
    /// </summary>
    public ImmutableArray<TaskTemplateReminderJson>? Reminder_Templates
    {
        // Null means not fetched, unlike an empty array, which means the template has no
        // reminders.
        get;
        init;
    }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Priority is placed as a prefix so it leads the summary, and Private is marked through
        // IsPrimary rather than added as text.
        return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Priority).Data.Add(Name).Status.IsPrimary(Private);
    }
}

/// <summary>
/// A reminder-template for a given task-template.
/// </summary>
public record TaskTemplateReminderJson : JsonBase<long, TaskTemplateReminderJson>
{
    /// <summary>
    /// Duration, in seconds, to be served prior to the deadline-date.
    /// </summary>
    public required long Duration
    {
        // Counted in seconds before the deadline, so 86400 places the reminder one day ahead.
        get;
        init;
    }
    /// <summary>
    /// How the reminder is to be delivered.
    /// </summary>
    public NotificationMethodType Notification_Type
    {
        get;
        init;
    }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Notification_Type goes in the Type section and Duration in Data, so the summary shows
        // the delivery method and the raw seconds.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Notification_Type).Data.Add(Duration);
    }
}
