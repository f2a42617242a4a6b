/*
 * Base record for keyed JSON types, adding to IdRecord the id of whoever last updated the record
 * and when.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record JsonBase<T>
    : IdRecord<T>,
        IUpdatedAt
{
    public long LastUpdatedBy { get; init; }
    public DateTime LastUpdatedDate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}
