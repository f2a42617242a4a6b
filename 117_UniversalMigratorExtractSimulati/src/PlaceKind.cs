namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Category values only; numbering follows declaration order, so reordering changes any stored
/// numeric values.
/// </summary>
public enum PlaceKind
{
    Home,
    Work
}
