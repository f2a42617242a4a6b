/*
 * Holds one page of a document listing read from JSON: three counts plus the listed items. The
 * debugger view shows only Count.
 */
#pragma warning disable CA1050 // Declare types in namespaces

using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Egnyte;

public record DocumentContentJsonContents : JsonRecord
{
    public required long Count { get; init; }

    public required long TotalFileCount { get; init; }

    public required long TotalFolderCount { get; init; }

    /// <summary>
    /// Being both required and a nullable array, Results must be set when the record is built, but
    /// it may be set to null.
    /// </summary>
    public required ImmutableArray<DocumentContentJson>? Results { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddCount(Count, nameof(Count))

            ;
    }
}
