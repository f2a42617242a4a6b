/*
 * Shared paging limits and defaults for calls to the API.
 */
namespace UniversalMigrator.Connectivity.Egnyte
{
    public static class ApiDefaults
    {
        public static int PageSize { get; } = 500;
        public static int MaxResults { get; } = 9999;
        public static int MaxOffset { get; } = 9999;
        public static int LookAhead_None { get; } = +1;
    }
}
