/*
 * Carries a repository location's Guid, empty by default, and shows that Guid as the debugger
 * display's id entry.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;


[DebuggerDisplay(DebuggerDisplayString)]
public record NevRepositoryLocationJson : JsonRecord
{
    public string Guid { get; init; } = "";

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Guid);
}
