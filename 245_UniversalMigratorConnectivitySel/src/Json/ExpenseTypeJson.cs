/*
 * Expense type record that has only the fields inherited from ExternalJsonBase.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    public record ExpenseTypeJson : ExternalJsonBase
    {
    }
}
