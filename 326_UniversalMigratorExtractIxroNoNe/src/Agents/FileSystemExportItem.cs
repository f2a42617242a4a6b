/*
 * Abstract base for exported items: matter NevJson, relative path as immutable segments, category
 * and name, all defaulting to empty; the debugger display adds the path segments.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal abstract record FileSystemExportItem : DisplayRecord
{
    public NevJson Matter { get; init; } = new();
    public ImmutableArray<string> RelativePath { get; init; } = [];
    public string CategoryName { get; init; } = String.Empty;
    public string Name { get; init; } = String.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add([.. RelativePath]);
}
