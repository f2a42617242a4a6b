namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>A Website address belonging to one entity.</summary>
public class Website
{
    /// <summary>The entity this website belongs to.</summary>
    public Entity Owner { get; set; }
    /// <summary>
    /// Set once at creation; Owner can be changed later.
    /// </summary>
    public required string Address { get; init; }
}
