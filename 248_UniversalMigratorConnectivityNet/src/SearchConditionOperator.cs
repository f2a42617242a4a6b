/*
 * Matches 0 and DoesNotMatch 1 are explicit; None, Or and Like follow implicitly as 2, 3 and 4.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum SearchConditionOperator
    {
        Matches = 0,
        DoesNotMatch = 1,
        None,
        Or,
        Like,
    }
}
