/*
 * Describes a calendar entry keyed by a string id, with an optional time span, two linked entity
 * ids, subject and description.
 */
using System;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record CalendarEntryJson : JsonBase<string>
{
    public DateTimeOffset? FromTimeUtc { get; init; }
    public DateTimeOffset? TillTimeUtc { get; init; }
    public string? ForEntityId { get; init; }
    public string? WithEntityId { get; init; }
    public string? Subject { get; init; }
    public string? Description { get; init; }

    /// <summary>
    /// Shows Subject in the display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
