/*
 * Describes a client by last name, with a matter count and a lookup that returns a given matter's
 * index.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public interface IClientMatters
{
    string LastName { get; }
    int MatterCount { get; }
    int IndexOfMatter(IMatterFile matter);
}
