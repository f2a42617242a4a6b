namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// What a step decided about where a matter goes next, and when.
/// </summary>
public class ScenarioStepResult
{
    /// <summary>
    /// The step that follows, or <see langword="null"/> when there is none to
    /// go to now.
    /// </summary>
    public ScenarioStep? NextStep { get; init; }

    /// <summary>
    /// When NextStep is null after deferral, this is only the time the deferred work ends.
    /// </summary>
    public DateTime NextStep_At { get; init; }
}
