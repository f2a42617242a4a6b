/*
 * Describes an ancestor container by id, name and container type, and shows these in the debugger
 * as the id, type and data entries after the base display.
 */
using System.Diagnostics;
using System.Text.Json;
using System.Web;

namespace UniversalMigrator.Connectivity.NetDocuments;

[DebuggerDisplay(DebuggerDisplayString)]
public record NevAncestorJson : JsonRecord
{
    public string Id { get; init; } = "";
    public string Name { get; init; } = "";
    public ContainerType Type { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base
           .GetDebuggerDisplayBuilder(Builder)
           .Id.Add(Id)
           .Type.Add(Type)
           .Data.Add(Name);
}
