namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>
/// Event JSON
/// </summary>
public record EventJsonBase : JsonBase
{
    /// <summary>
    /// Activity Date Time.
    /// </summary>
    public DateTimeOffset? ActivityDateTime
    {
        // The date and time fields are nullable, so a missing or null value in the JSON reads as
        // null rather than as a default date.
        get;
        init;
    }

    /// <summary>
    /// Start DateTime.
    /// </summary>
    public DateTimeOffset? StartDateTime
    {
        get;
        init;
    }

    /// <summary>
    /// End Date Time.
    /// </summary>
    public DateTimeOffset? EndDateTime
    {
        get;
        init;
    }

    /// <summary>
    /// Reminder Date Time.
    /// </summary>
    public DateTimeOffset? ReminderDateTime
    {
        get;
        init;
    }

    /// <summary>
    /// Event Subtype.
    /// </summary>
    public string EventSubtype
    {
        get;
        init;
    }

    /// <summary>
    /// Show As.
    /// </summary>
    public string ShowAs
    {
        get;
        init;
    }

    /// <summary>
    /// Is All Day Event.
    /// </summary>
    public bool IsAllDayEvent
    {
        // The flags are non-nullable bools, so a flag absent from the JSON reads as false and
        // cannot be told apart from an explicit false.
        get;
        init;
    }

    /// <summary>
    /// Is Private.
    /// </summary>
    public bool IsPrivate
    {
        get;
        init;
    }

    /// <summary>
    /// Is Child.
    /// </summary>
    public bool IsChild
    {
        get;
        init;
    }

    /// <summary>
    /// Is Client Managed.
    /// </summary>
    public bool IsClientManaged
    {
        get;
        init;
    }

    /// <summary>
    /// Is Exception.
    /// </summary>
    public bool IsException
    {
        get;
        init;
    }

    /// <summary>
    /// Is Group Event.
    /// </summary>
    public bool IsGroupEvent
    {
        get;
        init;
    }

    /// <summary>
    /// Is Reminder Set.
    /// </summary>
    public bool IsReminderSet
    {
        get;
        init;
    }

    /// <summary>
    /// Is Recurrence.
    /// </summary>
    public bool IsRecurrence
    {
        get;
        init;
    }

    /// <summary>
    /// Is Recurrence 2.
    /// </summary>
    public bool IsRecurrence2
    {
        get;
        init;
    }

    /// <summary>
    /// Is Recurrence 2 Exception.
    /// </summary>
    public bool IsRecurrence2Exception
    {
        get;
        init;
    }

    /// <summary>
    /// Is Recurrence 2 Exclusion.
    /// </summary>
    public bool IsRecurrence2Exclusion
    {
        get;
        init;
    }

    /// <summary>
    /// Recurrence 2 Pattern Start Date.
    /// </summary>
    public DateTimeOffset? Recurrence2PatternStartDate
    {
        // Like the other dates, the pattern start date is null when the service leaves it out.
        get;
        init;
    }

    /// <summary>
    /// Recurrence 2 Pattern Text.
    /// </summary>
    public string Recurrence2PatternText
    {
        get;
        init;
    }

    /// <summary>
    /// Recurrence 2 Pattern Time Zone.
    /// </summary>
    public string Recurrence2PatternTimeZone
    {
        get;
        init;
    }

    /// <summary>
    /// Recurrence 2 Pattern Version.
    /// </summary>
    public string Recurrence2PatternVersion
    {
        get;
        init;
    }

    /// <summary>
    /// Subject.
    /// </summary>
    public string Subject
    {
        get;
        init;
    }

    /// <summary>
    /// Description.
    /// </summary>
    public string Description
    {
        get;
        init;
    }

    /// <summary>
    /// Location.
    /// </summary>
    public string Location
    {
        get;
        init;
    }

    /// <summary>
    /// What Id.
    /// </summary>
    public string WhatId
    {
        // WhatId has no ID converter, unlike the IDs in the attendee record, so it keeps the raw
        // form of the JSON text.
        get;
        init;
    }

    /// <summary>
    /// Client GUID.
    /// </summary>
    public string ClientGuid
    {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds only Subject to the base debugger text, so events with the same subject show alike
        // in the debugger and a null subject adds nothing of its own.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }
}
