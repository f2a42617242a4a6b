using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Field names and option values for an event that may be a calendar entry or a task. The two Class
/// options tell the kinds apart. The Completion_Status options are values of the Completion_Status
/// field. Date_From and Date_Till cover scheduled items, while Date_Due and Completion_Date cover
/// tasks. All of these are required, so every set must name every field and option, even one the
/// source leaves empty.
/// </summary>
public record EventEntryFieldSet<TField, TOption> : FieldSet<TField, TOption> where TOption : notnull where TField : notnull
{
    /// <summary>
    /// The &ldquo;Client information&rdquo; of the Event.
    /// 
    /// </summary>
    public required TField ContactId { get; init; }

    /// <summary>
    /// The unique identifier of a record within a table.
    /// 
    /// Examples:
    /// - 2192
    /// 
    /// </summary>
    public required TField MatterId { get; init; }

    /// <summary>
    /// The importance level of the Event. This impact how an event is displayed in the list.
    /// 
    /// Possible values:
    /// - Low
    /// - Normal
    /// - High
    /// 
    /// Examples:
    /// - Normal
    /// 
    /// </summary>
    public required TField Priority { get; init; }

    /// <summary>
    /// A short text available to describe the Event.
    /// 
    /// </summary>
    public required TField Description { get; init; }

    /// <summary>
    /// The location in which the Event will take place
    /// 
    /// </summary>
    public required TField Location { get; init; }

    /// <summary>
    /// The notes of the Event
    /// 
    /// </summary>
    public required TField Notes { get; init; }

    /// <summary>
    /// Field controlling when an event starts
    /// 
    /// </summary>
    public required TField Date_From { get; init; }

    /// <summary>
    /// Field controlling when an event ends
    /// 
    /// </summary>
    public required TField Date_Till { get; init; }

    /// <summary>
    /// Any event that lasts longer than 1 day will be considered an All day event
    /// 
    /// </summary>
    public required TField All_Day_Event { get; init; }

    /// <summary>
    /// The date in which the task should be completed.
    /// 
    /// </summary>
    public required TField Date_Due { get; init; }

    /// <summary>
    /// The status of the task event. Possible values:
    /// - Scheduled
    /// - Complete
    /// - Cancelled
    /// - Rescheduled
    /// - Deferred
    /// - Other
    /// 
    /// </summary>
    public required TField Completion_Status { get; init; }

    /// <summary>
    /// The date in which the task was completed.
    /// 
    /// </summary>
    public required TField Completion_Date { get; init; }

    /// <summary>
    /// A semicolon (;) delimited list of staff members in the format &ldquo;staff member code (empl name)&rdquo;
    /// 
    /// Examples:
    /// - ABC (empl name); DEF (empl name);
    /// 
    /// </summary>
    public required TField Users { get; init; }

    /// <summary>
    /// Classification of this event as a task item.
    /// 
    /// Examples:
    /// - 4
    /// 
    /// </summary>
    public required TOption Class_TaskEntry { get; init; }

    /// <summary>
    /// Classification of this event as a scheduled item.
    /// 
    /// Examples:
    /// - 1
    /// 
    /// </summary>
    public required TOption Class_CalendarEntry { get; init; }

    /// <summary>
    /// A &ldquo;Completion_Status&rdquo; option
    /// 
    /// </summary>
    public required TOption Completion_Status_Complete { get; init; }

    /// <summary>
    /// A &ldquo;Completion_Status&rdquo; option
    /// 
    /// </summary>
    public required TOption Completion_Status_Cancelled { get; init; }

    /// <summary>
    /// A &ldquo;Completion_Status&rdquo; option
    /// 
    /// </summary>
    public required TOption Completion_Status_Rescheduled { get; init; }

    /// <summary>
    /// A &ldquo;Completion_Status&rdquo; option
    /// 
    /// </summary>
    public required TOption Completion_Status_Deferred { get; init; }

    /// <summary>
    /// A &ldquo;Completion_Status&rdquo; option
    /// 
    /// </summary>
    public required TOption Completion_Status_Other { get; init; }

    /// <summary>
    /// Use this to convert the options to a list of the record's fields. That way you can validate that the names are spelled correctly and are case-sensitive.
    /// </summary>
    public override List<TField> ToList()
    {
        // The list is built in a fixed order: the base entries come first, then the event fields
        // in declaration order. Any code that matches entries by position depends on this order,
        // so append new fields at the end. The TOption members are option values, not field names,
        // so none of them is added here. A spelling check run on this list therefore never covers
        // them.
        var list = new List<TField>();
        list.Add(base.ToList());
        list.Add(this.ContactId);
        list.Add(this.MatterId);
        list.Add(this.Priority);
        list.Add(this.Description);
        list.Add(this.Location);
        list.Add(this.Notes);
        list.Add(this.Date_From);
        list.Add(this.Date_Till);
        list.Add(this.All_Day_Event);
        list.Add(this.Date_Due);
        list.Add(this.Completion_Status);
        list.Add(this.Completion_Date);
        list.Add(this.Users);
        return list;
    }
}
