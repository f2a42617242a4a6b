/*
 * Version ordering for frames. Each frame is keyed by its Final packet's display order, update
 * time and creation time, and these keys go to the general ordering.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using static System.ExpressionExtensions_Expression;

namespace UniversalMigrator.Storage
{
	public static class OrderByVersionExtensions_Frame
	{
		/// <remarks>
		/// NOTE: This also sorts out-of-order rows
		/// </remarks>
		public static List<Frame<TPacket>> OrderByVersionAscending<TPacket>(this IEnumerable<Frame<TPacket>> This)
		where TPacket : Packet, IDisplayOrder, new()
		=> This.OrderByVersionAscending
		( GetDisplayOrder: x => x.Final.DisplayOrder
		, GetCreatedAt: x => x.Final.Created.At
		, GetUpdatedAt: x => x.Final.Updated.At
		)
		;

		/// <summary>
		/// Uses the same three selectors as the ascending form, and the general descending sort
		/// reverses that ascending result, ties included.
		/// </summary>
		public static List<Frame<TPacket>> OrderByVersionDescending<TPacket>(this IEnumerable<Frame<TPacket>> This)
		where TPacket : Packet, IDisplayOrder, new()
		=> This.OrderByVersionDescending
		(
			GetDisplayOrder: x => x.Final.DisplayOrder
		, GetCreatedAt: x => x.Final.Created.At
		, GetUpdatedAt: x => x.Final.Updated.At
		)
		;
	}
}
