/*
 * Adds a query extension that returns the lowest action group among frames matching an optional
 * filter, or null when no frame matches; a null filter matches every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

public static class MigrationDbContextExtensions
{
	private static Expression<Func<T, bool>> FilterOrDefault<T>(Expression<Func<T, bool>> Value) where T : Frame
	{
		Expression<Func<T, bool>> val = Value;
		if (Value == null)
		{
			val = x => true;
		}
		return val;
	}

	public static long? Lowest_Action_Group<T>(this IQueryable<T> This, Expression<Func<T, bool>>? Filter = null) where T : Frame
	{
		Expression<Func<T, bool>> filter = FilterOrDefault<T>(Filter);
		long? result = default(long?);
		IQueryable<T> source = Queryable.AsQueryable<T>((IEnumerable<T>)This).Where(filter);
		// ToLinkedList brings the distinct groups into memory, so Min below runs there.
		LinkedList<long> linkedList = source.Select(x => x.Action.Group).Distinct().ToLinkedList<long>();
		// Min over an empty long sequence throws, so with no matching rows the result stays null.
		if (linkedList.Count > 0)
		{
			result = linkedList.Min();
		}
		return result;
	}
}
