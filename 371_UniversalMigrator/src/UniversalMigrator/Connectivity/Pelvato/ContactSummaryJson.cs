/*
 * Holds a contact summary keyed by a string id and shows its display name in debugger output.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

public record ContactSummaryJson : JsonRecord<string>
{
    public string DisplayName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
    }
}
