/*
 * Lists task entry stages; an unset value defaults to Unknown.
 */
namespace UniversalMigrator.Connectivity.Honeybook
{
    public enum TaskEntryStage
    {
        Unknown = 0,
        completed = 1,
        pending = 2,
    }
}
