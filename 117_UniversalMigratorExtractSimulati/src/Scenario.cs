namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// An ordered sequence of steps with identity. The set is open: define a
/// <see cref="Scenario"/> with any steps in any order, and each step's
/// <see cref="ScenarioStep.Invoke"/> decides where a matter goes next.
/// </summary>
public class Scenario
{
    /// <summary>
    /// Steps should be non-empty, since Entry reads the first one.
    /// </summary>
    public required string                    Name  { get; init; }
    public required IReadOnlyList<ScenarioStep> Steps { get; init; }

    /// <summary>
    /// The first step, which opens when a matter is taken on.
    /// </summary>
    public ScenarioStep Entry => Steps[0];
}
