/*
 * Passes an async sequence through unchanged, yielding each item as the source produces it, with
 * its awaits configured through DefaultAwait.
 */
using System.Collections.Generic;
using System.Threading;
using System;
using Framework;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public static class ListExtensions
{
	public static async IAsyncEnumerable<TSource> ToQuickListAsync<TSource>(
		this IAsyncEnumerable<TSource> source,
		CancellationToken Token = default)
	{
		await foreach (var item in source.DefaultAwait())
		{
			yield return item;
		}
	}
}
