/*
 * Copies a sequence into a new LinkedList in enumeration order; a null sequence throws.
 */
namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	public static LinkedList<T> ToLinkedList<T>(this IEnumerable<T> This) => new(This);
}
