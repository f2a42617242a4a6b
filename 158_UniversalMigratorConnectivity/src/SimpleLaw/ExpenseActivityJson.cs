/*
 * Marks an expense activity; it adds no members, so everything comes from ActivityJson.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record ExpenseActivityJson : ActivityJson
    {
    }
}
