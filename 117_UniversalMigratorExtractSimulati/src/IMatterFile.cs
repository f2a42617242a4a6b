/*
 * Ties a matter file to a current time, its client and its attorney, each exposed read-only.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public interface IMatterFile
{
    DateTime Now { get; }
    IClientMatters Client { get; }
    INamedPerson Attorney { get; }
}
