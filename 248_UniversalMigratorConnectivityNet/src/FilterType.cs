/*
 * Three-value enum in which an unset value reads as Unknown, which is 0.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum FilterType
    {
        Unknown = 0,
        Include = 1,
        Exclude = 2,
    }
}
