/*
 * Immutable record for a field group's rule, holding a requirement string and a group label.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

[DebuggerDisplay("{ToString()}")]
public record TemplateJsonDocumentFieldGroupRule : JsonRecord
{
    public string? Requirement { get; init; }

    public string? GroupLabel { get; init; }
    
    /// <summary>
    /// Requirement goes into the Id section and GroupLabel into the Data section of the base
    /// display builder.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Requirement).Data.Add(GroupLabel);
    }
}
