/*
 * Recurrence settings: optional interval and occurrence count, plus a Disabled flag defaulting to
 * false.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public record EventTypeJsonRecurrence : JsonRecord
{
    public long?                 Interval    { get; init; }
    public long?                 Occurrences { get; init; }
    public bool                  Disabled    { get; init; }
}
