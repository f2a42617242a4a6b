/*
 * Immutable record holding a workflow step's name and its lists of staff and contact roles.
 */
using System.Collections.Generic;


namespace UniversalMigrator.Extract.Simulation.AI;


public record WorkflowStep
{
    public required string Name { get; init; }

    /// <summary>
    /// Record equality compares these lists by reference, not by their contents.
    /// </summary>
    public required IReadOnlyList<PersonRole> OptionalStaffRoles { get; init; }

    public required IReadOnlyList<PersonRole> OptionalContactRoles { get; init; }
}
