/*
 * Compares a collection's Count with zero; a null collection throws NullReferenceException.
 */
namespace System.Collections.Generic;

public static class CollectionExtensions_Empty
{
	public static bool IsEmpty<T>(this ICollection<T> This) => This.Count == 0;

	public static bool IsNotEmpty<T>(this ICollection<T> This) => This.Count != 0;
}
