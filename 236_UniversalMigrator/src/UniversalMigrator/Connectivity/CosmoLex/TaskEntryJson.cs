using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Represents a task tracking entry in the CosmoLex system.
/// </summary>
public record TaskEntryJson : JsonBase<long>
{
    /// <summary>
    /// Gets or initializes a collection of additional users assigned to the task.
    /// </summary>
    [JsonPropertyOrder(-11)]
    public ImmutableArray<TaskEntryAdditionalAssigneeJson>? AdditionalAssignees { get; init; }

    /// <summary>
    /// Gets or initializes the [sys] security user that the task is assigned to.
    /// </summary>
    [JsonPropertyOrder(-10)]
    public long AssignedToUserId { get; init; }

    /// <summary>
    /// Gets or initializes the name/title of the task entry.
    /// </summary>
    [JsonPropertyOrder(-9)]
    public string Name { get; init; } = null!;

    /// <summary>
    /// Gets or initializes the user (or other entity) that the task is assigned to.
    /// </summary>
    [JsonPropertyOrder(-8)]
    public object AssignedToAnyUserId { get; init; } = null!;

    /// <summary>
    /// Gets or initializes the date by which the task is due.
    /// </summary>
    [JsonPropertyOrder(-7)]
    public DateTime? DueBy { get; init; }

    /// <summary>
    /// Gets or initializes the priority level of the task.
    /// </summary>
    [JsonPropertyOrder(-6)]
    public TaskEntryPriority Priority { get; init; }

    /// <summary>
    /// Gets or initializes the label for the relevant priority level value.
    /// </summary>
    [JsonPropertyOrder(-5)]
    public string PriorityLabel { get; init; } = null!;

    /// <summary>
    /// Gets or initializes the [sys] security user that owns the task.
    /// </summary>
    [JsonPropertyOrder(-4)]
    public long OwnerId { get; init; }

    /// <summary>
    /// Gets or initializes the [sys] security user that first inserted the task record.
    /// </summary>
    [JsonPropertyOrder(-3)]
    public string InsertByUserName { get; init; } = null!;

    /// <summary>
    /// Gets or initializes the date the task is/was reported to start on.
    /// </summary>
    [JsonPropertyOrder(-2)]
    public DateTime? StartDate { get; init; }

    /// <summary>
    /// Order -1 is the last of the explicitly ordered members, so Identifier is written right after
    /// StartDate and before every property left at the default order of 0. The orders -11 through
    /// -1 fix the head of the serialized object no matter how the properties are declared, so a new
    /// member placed ahead of Identifier needs an order below -1.
    /// </summary>
    [JsonPropertyOrder(-1)]
    public long Identifier { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether the task is private.
    /// </summary>
    public bool PrivateTask { get; init; }

    /// <summary>
    /// No JsonPropertyOrder, so this takes the default order 0 and is written after all negatively
    /// ordered members, in declaration order with the other unordered properties. Being a
    /// non-nullable enum, a payload without it deserializes to the enum's zero value rather than
    /// null.
    /// </summary>
    public TaskEntryStatus Status { get; init; }

    /// <summary>
    /// Gets or initializes the description or longer-form explanation for the task.
    /// </summary>
    public string Description { get; init; } = null!;

    /// <summary>
    /// Gets or initializes the task's completion percentage.
    /// </summary>
    public long PercentCompleted { get; init; }

    /// <summary>
    /// Gets or initializes the number of hours (expressed as a fractional/partial number of hours) the
    /// task is expected to take.
    /// </summary>
    public double EstimatedHours { get; init; }

    /// <summary>
    /// Gets or initializes the number of hours (expressed as a fractional/partial number of hours) the
    /// task actually took to complete or work on.
    /// </summary>
    public double ActualHours { get; init; }

    /// <summary>
    /// Gets or initializes the [sys] security user that originally created the task.
    /// </summary>
    public string CreatedByUserName { get; init; } = null!;

    /// <summary>
    /// Gets or initializes the [sys] security user that last updated the task record.
    /// </summary>
    public string UpdatedByUserName { get; init; } = null!;

    /// <summary>
    /// Unlike DueBy and StartDate this is not nullable, so a payload that omits it leaves
    /// DateTime.MinValue rather than null; callers cannot tell a missing value from that one.
    /// </summary>
    public DateTime InsDate { get; init; }

    /// <summary>
    /// Same as InsDate: non-nullable, so an absent value reads as DateTime.MinValue.
    /// </summary>
    public DateTime UpdDate { get; init; }

    /// <summary>
    /// Gets or initializes the effectively-resolved billing status of the task.
    /// </summary>
    public long? EffectiveBillingStatus { get; init; }

    /// <summary>
    /// Gets or initializes the ID of the matter that the task is for (if any).
    /// </summary>
    public string MatterId { get; init; } = null!;
}
