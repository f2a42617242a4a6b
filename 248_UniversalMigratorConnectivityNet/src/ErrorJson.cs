/*
 * Holds an error payload's message and details, and adds both to the debugger display after
 * whatever the base builder contributes.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

[DebuggerDisplay(DebuggerDisplayString)]
public record ErrorJson : JsonBase
{
    public string Message { get; init; }
    public string Details { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base
           .GetDebuggerDisplayBuilder(Builder)
           .Data.Add([
                Message,
                Details
            ]);
}
