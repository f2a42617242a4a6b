/*
 * A named workflow that starts at the first scenario's entry step and whose steps are every
 * scenario's steps, flattened in order.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public record Workflow
{
    public ScenarioStep Entry => Scenarios[0].Entry;

    public required string                          Name        { get; init; }
    public required IReadOnlyList<Scenario>         Scenarios   { get; init; }
    public          IEnumerable<WorkflowStep>       Steps       => Scenarios.SelectMany (x => x.Steps).Select (x => x.WorkflowStep);
}
