/*
 * Export item for a document that adds the document's NevJson and appends Name after the base's
 * path segments in the debugger display.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record DocumentExportItem : FileSystemExportItem
{
    public NevJson Document { get; init; } = new();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);
}
