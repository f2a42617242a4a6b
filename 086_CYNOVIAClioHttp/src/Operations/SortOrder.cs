/*
 * Sort direction. Ascending is 0, so it is the default.
 */
namespace CYNOVIA.Clio.Http.Operations
{
    public enum SortOrder
    {
        Ascending,

        Descending,
    }
}
