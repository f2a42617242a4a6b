/*
 * Sorts items ascending by display order, then update time, then creation time, reading each key
 * once per item through the given selectors. Null keys sort first, and a null source gives an
 * empty list. The descending form reverses the ascending list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.StringExtensions_NullAndEmpty;
using static System.StringExtensions_Text;

namespace UniversalMigrator.Storage
{
	public static class OrderByVersionExtensions
	{
		/// <remarks>
		/// NOTE: This also sorts out-of-order rows
		/// </remarks>
		public static List<T> OrderByVersionAscending<T>(this IEnumerable<T> This
		, Func<T, long?> GetDisplayOrder
		, Func<T, DateTimeOffset?> GetCreatedAt
		, Func<T, DateTimeOffset?> GetUpdatedAt
		)
			=> This.EmptyIfNull().Select(x => new
			{
				x,
				DisplayOrder = GetDisplayOrder(x),
			}).Select(a => new
			{
				a,
				Updatedx = GetUpdatedAt(a.x),
			}).Select(a => new
			{
				a,
				Created_Atx = GetCreatedAt(a.a.x),
			}).OrderBy(a => a.a.a.DisplayOrder)
			.ThenBy(a => a.a.Updatedx)
			.ThenBy(a => a.Created_Atx)
			.Select(a => a.a.a.x)
			.ToList()
			;
		public static List<T> OrderByVersionDescending<T>(this IEnumerable<T> This
		, Func<T, long?> GetDisplayOrder
		, Func<T, DateTimeOffset?> GetCreatedAt
		, Func<T, DateTimeOffset?> GetUpdatedAt
		)
		{
			// Reversing the stable ascending result moves null keys to the end. It also reverses
			// ties, so two equal items given as A, B come out as B, A.
			var Result = OrderByVersionAscending(This: This, GetDisplayOrder: GetDisplayOrder, GetCreatedAt: GetCreatedAt, GetUpdatedAt: GetUpdatedAt);
			Result.Reverse();
			return Result;
		}
	}
}
