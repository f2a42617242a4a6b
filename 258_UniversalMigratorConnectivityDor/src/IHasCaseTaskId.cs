/*
 * Gives implementing types a case task id, set only at initialization.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasCaseTaskId
{
    string CaseTaskId { get; init; }
}
