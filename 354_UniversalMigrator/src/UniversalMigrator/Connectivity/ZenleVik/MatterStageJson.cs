using System.Text.Json;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents the name of the stage from a pipeline of a matter/case.
/// </summary>
public record MatterStageJson : JsonBase<long>
{
    /// <summary>
    /// Gets the name of the stage.
    /// </summary>
    public string? Name { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);
}
