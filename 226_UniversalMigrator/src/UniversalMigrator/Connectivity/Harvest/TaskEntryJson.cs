/*
 * Holds a task with its default flags and optional rate; its debugger display shows the name, then
 * enabled status from the inherited Is_Active and default status from Is_Default.
 */
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record TaskEntryJson : JsonBase
{
    public string? Name { get; init; }
    public bool Is_Default { get; init; }
    public bool Billable_By_Default { get; init; }
    public decimal? Default_Hourly_Rate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Status.IsEnabled(Is_Active)
            .Status.IsDefault(Is_Default);
    }
}
