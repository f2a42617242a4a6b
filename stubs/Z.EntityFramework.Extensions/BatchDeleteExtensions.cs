// Stands in for the DeleteFromQuery extensions of Z.EntityFramework.Extensions.EFCore (not served
// here). Like the library, they sit in the global namespace, so callers need no using.
using Microsoft.EntityFrameworkCore;

/// <summary>
/// Deletes the rows a query selects in one statement in the database; no entity is loaded or
/// tracked. Both return the number of rows deleted.
/// </summary>
public static class BatchDeleteExtensions
{
	public static int DeleteFromQuery<T>(this IQueryable<T> Query) where T : class =>
		Query.ExecuteDelete();

	public static Task<int> DeleteFromQueryAsync<T>(this IQueryable<T> Query, CancellationToken CancellationToken = default) where T : class =>
		Query.ExecuteDeleteAsync(CancellationToken);
}
