/*
 * Orders document file versions by display order, then update time, then creation time. Each
 * overload reads those three values from a version packet and passes them to the general version
 * sort. The pair overloads read the packet from each entry's Value, and the string keys play no
 * part in the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Storage
{
	public static class DocumentFileVersionPacketExtensions
	{
		public static List<KeyValuePair<string, DocumentFileVersionPacket>> OrderByVersionAscending(this IEnumerable<KeyValuePair<string, DocumentFileVersionPacket>> This)
		=> This.OrderByVersionAscending(x => x.Value)
		;
		public static List<KeyValuePair<string, DocumentFileVersionPacket>> OrderByVersionDescending(this IEnumerable<KeyValuePair<string, DocumentFileVersionPacket>> This)
		=> This.OrderByVersionDescending(x => x.Value)
		;
		/// <remarks>
		/// NOTE: This also sorts out-of-order rows
		/// </remarks>
		public static List<T> OrderByVersionAscending<T>(this IEnumerable<T> This, Func<T, DocumentFileVersionPacket> GetMembers)
		=> This.OrderByVersionAscending
		( GetDisplayOrder: x => GetMembers(x).DisplayOrder
		, GetCreatedAt: x => GetMembers(x).Created.At
		, GetUpdatedAt: x => GetMembers(x).Updated.At
		)
		;
		/// <summary>
		/// Sorts ascending and then reverses the list in place, so entries with equal keys also
		/// come out in the reverse of their input order.
		/// </summary>
		public static List<T> OrderByVersionDescending<T>(this IEnumerable<T> This, Func<T, DocumentFileVersionPacket> GetMembers)
		{
			var Result = This.OrderByVersionAscending(x => GetMembers(x));
			Result.Reverse();
			return Result;
		}
	}
}
