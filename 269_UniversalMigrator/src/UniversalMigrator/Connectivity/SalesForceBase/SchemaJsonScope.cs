/*
 * Immutable record holding a scope's label and name, both init-only.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record SchemaJsonScope : JsonRecord
{
    public string Label
    {
        get;
        init;
    }

    public string Name
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds nothing to the base display, so neither Label nor Name appears.
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
