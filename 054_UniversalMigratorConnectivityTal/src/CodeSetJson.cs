/*
 * Record for a code set keyed by a string id; activities may list these.
 */
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CodeSetJson : JsonBase<string>
{
    public string Name { get; init; }

    /// <summary>
    /// Appends Name to the Data region after the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
