/*
 * Defines the JSON shape of a task entry: a record of task fields, plus a separate record of
 * nullable foreign-key ids that is used as the generic argument of JsonBase along with a long key.
 * Date fields are read through NullableDateTimeOffsetParseJsonConverter and yes/no flags through
 * BoolJsonConverter_TF. Status is kept as a plain string matched against three known values. The
 * record also extends the base debugger display with its name, status and priority.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

/// <summary>
/// Every key is nullable, so a key that is absent or null in the JSON stays null rather than
/// becoming zero.
/// </summary>
public record TaskEntryForeignKeysJson
    : ForeignKeysJson
{
    public long? Action { get; init; }

    public long? Assignee { get; init; }

    public long? Rate { get; init; }

    public long? ConfirmedNonBillableBy { get; init; }

    public long? LinkedDocumentTemplate { get; init; }

    public long? LinkedDataCollection { get; init; }

    public long? Template { get; init; }
}

/// <summary>
/// Status is a plain string, so comparisons must match these values exactly, including case and
/// spacing, as in "In Progress".
/// </summary>
public static class TaskEntryJsonStatus
{
    public static string NotStarted => "Not Started";
    public static string InProgress => "In Progress";
    public static string Complete => "Complete";
}

public record TaskEntryJson
    : JsonBase<long, TaskEntryForeignKeysJson>
{
    /// <summary>
    /// The default! initializer only silences nullable warnings; if the JSON omits Name it remains
    /// null despite the non-nullable type.
    /// </summary>
    public string Name { get; init; } = default!;

    public string Status { get; init; } = default!;

    public TaskPriority Priority { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? DueTimestamp { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? StartedTimestamp { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? CompletedTimestamp { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? LastModifiedTimestamp { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? MustStartBeforeTimestamp { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? ConfirmedNonBillableTimestamp { get; init; }

    /// <summary>
    /// Hours are kept as raw strings and are not parsed into numbers here.
    /// </summary>
    public string? ActualHours { get; init; }

    public string? BillableHours { get; init; }

    /// <summary>
    /// Description has no initializer and stays null when absent, unlike AssignedBy, which defaults
    /// to an empty string.
    /// </summary>
    public string Description { get; init; }

    public string AssignedBy { get; init; } = "";

    public long? CompleteDuringStep { get; init; }

    public long? CompleteBeforeStep { get; init; }

    public long? ExpectedDurationValue { get; init; }

    public string ExpectedDurationUnits { get; init; } = default!;

    [System.Text.Json.Serialization.JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool? IsBillingHold { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool? IsPartBilled { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool? ConfirmedNonBillable { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool? HasTriggerDate { get; init; }

    public string TriggerField { get; init; } = default!;

    public long? TriggerOffset { get; init; }

    [System.Text.Json.Serialization.JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool? TriggerWeekdaysOnly { get; init; }

    public string TriggerDataCollection { get; init; } = default!;

    /// <summary>
    /// Builds on the builder returned by the base call, adding Name to its Data part, Status to its
    /// Status part and Priority to its Postfix part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Status.Add(Status)
            .Postfix.Add(Priority);
    }
}
