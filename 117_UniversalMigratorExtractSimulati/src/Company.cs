/*
 * Exposes a company's Name and Ein as read-only strings for any implementing type.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public interface Company
{
    string Name { get; }
    string Ein { get; }
}
