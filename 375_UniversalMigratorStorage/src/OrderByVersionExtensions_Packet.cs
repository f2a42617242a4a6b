/*
 * Version ordering for packets that carry their own display order and timestamps. The packets' own
 * display order, update time and creation time are passed to the general sort.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using static System.ExpressionExtensions_Expression;

namespace UniversalMigrator.Storage
{
	public static class OrderByVersionExtensions_Packet
	{
		public static List<TPacket> OrderByVersionAscending<TPacket>(this IEnumerable<TPacket> This)
		where TPacket : Packet, IDisplayOrder
		=> This.OrderByVersionAscending
		( GetDisplayOrder: x => x.DisplayOrder
		, GetCreatedAt: x => x.Created.At
		, GetUpdatedAt: x => x.Updated.At
		)
		;

		/// <summary>
		/// Gives the exact reverse of the ascending order, so tied packets also swap places.
		/// </summary>
		public static List<TPacket> OrderByVersionDescending<TPacket>(this IEnumerable<TPacket> This)
		where TPacket : Packet, IDisplayOrder
		=> This.OrderByVersionDescending
		( GetDisplayOrder: x => x.DisplayOrder
		, GetCreatedAt: x => x.Created.At
		, GetUpdatedAt: x => x.Updated.At
		)
		;
	}
}
