/*
 * Contract for a migration engine phase to list its actions.
 */
namespace UniversalMigrator.Engine
{
    public interface IMigrationEnginePhase
    {
        IEnumerable<IMigrationEngineAction> GetActions();
    }
}
