/*
 * Declares the immutable records that JSON responses are read into: a date carried as several text
 * renderings plus a DateTime, an empty error holder, a base that adds Errors to a long-keyed
 * record, id references, and the paging counts for past and upcoming timelines nested under a
 * timeline response's Meta.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record DateTimeJson : DisplayRecord
{
    public string? Date_In_Words { get; init; }
    public string? Date_In_Words_At_Time_Zone { get; init; }
    public string? Date_At_Time { get; init; }
    public string? Day_Date_In_Words_At_Time_Zone { get; init; }
    public string? Day_Date_In_Words_At_Time { get; init; }
    public string? Moment { get; init; }
    /// <summary>
    /// Unlike the nullable text forms, this is a non-nullable DateTime, and it is the only value
    /// the debugger display below shows.
    /// </summary>
    public DateTime Iso { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add((DateTime?)Iso);
}

public record ErrorJson : DisplayRecord
{
}

public record JsonBase : JsonRecord<long>
{
    public ErrorJson? Errors { get; init; }
}

public record IdReferenceJson : JsonBase
{
}

/// <summary>
/// No member here uses TJson, so this type differs from the non-generic IdReferenceJson only by its
/// type argument.
/// </summary>
public record IdReferenceJson<TJson> : IdReferenceJson
{
}

internal record TimelineEntryResponseMetaJson : DisplayRecord
{
    public TimelineEntryResponseMetaTimelineJson? Past_Timeline { get; init; }
    public TimelineEntryResponseMetaTimelineJson? Upcoming_Timeline { get; init; }
}

internal record TimelineEntryResponseMetaTimelineJson : DisplayRecord
{
    public long? Current_Items_Count { get; init; }
    public long? Last_Item_Key { get; init; }
    public long? Remaining_Items_Count { get; init; }
    public long? Total { get; init; }

    /// <summary>
    /// The null-forgiving operator only silences the nullable warning, so a missing count still
    /// reaches the display as null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Remaining_Items_Count!);
}

internal record TimelineEntryResponseJson : ResponseJson
{
    public TimelineEntryResponseMetaJson? Meta { get; init; }
}
