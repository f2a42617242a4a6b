/*
 * Adds cursor pagination details to a list response of T items.
 */
namespace UniversalMigrator.Connectivity.Cal;

public record CursorResponseJson<T> : ListResponseJson<T>
{
    public CursorResponseJsonPagination Pagination { get; init; }
}
