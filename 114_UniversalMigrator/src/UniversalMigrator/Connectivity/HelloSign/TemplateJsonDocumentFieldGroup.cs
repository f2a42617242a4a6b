/*
 * Immutable record naming a group of template fields and holding the rule that applies to that
 * group.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

[DebuggerDisplay("{ToString()}")]
public record TemplateJsonDocumentFieldGroup : JsonRecord
{
    public string? Name { get; init; }

    public TemplateJsonDocumentFieldGroupRule? Rule { get; init; }
    
    /// <summary>
    /// Adds Name to the Data section of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
