/*
 * Declares an empty record that inherits all behaviour from DisplayRecord.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record CommandBase : DisplayRecord
{
}
