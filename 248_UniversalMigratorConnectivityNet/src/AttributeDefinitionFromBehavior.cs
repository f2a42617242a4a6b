/*
 * Three-value enum in which None is 0 and so the default.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum AttributeDefinitionFromBehavior
    {
        None = 0,
        DefaultFrom = 1,
        DeterminedBy = 2,
    }
}
