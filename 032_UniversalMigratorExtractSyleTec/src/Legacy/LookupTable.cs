/*
 * Abstract base for legacy lookup rows that carry a Subject text alongside their long Id.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal abstract record LookupTable : LegacyRecord<long>
{
    public required string Subject { get; init; }

    /// <summary>
    /// Appends Subject after whatever data the base display builder adds, so debugger views show
    /// the label.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                             .Data
                                                                                             .Add(Subject);
}
