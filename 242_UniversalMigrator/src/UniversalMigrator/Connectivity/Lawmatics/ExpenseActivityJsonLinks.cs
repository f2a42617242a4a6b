/*
 * Lists the records an expense activity refers to, each a DataJson wrapping an IdReferenceJson and
 * possibly null.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record ExpenseActivityJsonLinks : JsonLinks
{
    public DataJson<IdReferenceJson>? Staff { get; init; }
    public DataJson<IdReferenceJson>? Created_By { get; init; }
    public DataJson<IdReferenceJson>? Contactable { get; init; }
    public DataJson<IdReferenceJson>? Invoice { get; init; }
    public DataJson<IdReferenceJson>? Expense_Type { get; init; }
}
