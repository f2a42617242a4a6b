/*
 * Awaits a task and throws NoNullAllowedException if its result is null.
 */
using System.Data;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class TaskExtensions
{
	internal static async Task<T> ThrowIfNullAsync<T>(this Task<T?> This) where T : class
	{
		return await This ?? throw new NoNullAllowedException();
	}
}
