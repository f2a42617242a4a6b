/*
 * A record that pairs a point in time with an optional count and carries the DisplayRecord base
 * data.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

public record DataPoint : DisplayRecord
{

    public required DateTime Time { get; init; }

    public required long? Count { get; init; }

    /// <summary>
    /// Record with-expressions use this copy constructor, which copies both values after the base
    /// copy; SetsRequiredMembers lets it skip the required initializers.
    /// </summary>
    [SetsRequiredMembers]
    protected DataPoint(DataPoint original) : base(original)
    {
        this.Time = original.Time;
        this.Count = original.Count;
    }

    public DataPoint()
    {
    }

}
