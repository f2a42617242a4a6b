/*
 * Two-value enum: And is 0 and therefore the default, Or is 1.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum AggregateSearchValueOperator
    {
        And = 0,
        Or = 1,
    }
}
