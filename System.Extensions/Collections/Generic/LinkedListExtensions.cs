namespace System.Collections.Generic;

/// <summary>
/// Lets a collection initialiser fill a linked list.
/// </summary>
public static class LinkedListExtensions
{
	/// <summary>
	/// Appends the value at the end.
	/// </summary>
	public static void Add<T>(this LinkedList<T> This, T Value) => This.AddLast(Value);
}
