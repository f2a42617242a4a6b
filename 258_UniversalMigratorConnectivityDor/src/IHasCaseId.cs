/*
 * Gives implementing types a case id, settable only during object initialization.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasCaseId
{
    string CaseId { get; init; }
}
