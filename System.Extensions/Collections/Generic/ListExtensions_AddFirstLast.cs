namespace System.Collections.Generic;

public static class ListExtensions_AddFirstLast
{
	/// <summary>
	/// Puts the value before the first item.
	/// </summary>
	public static void AddFirst<T>(this List<T> This, T Value) => This.Insert(0, Value);

	/// <summary>
	/// Puts the value after the last item.
	/// </summary>
	public static void AddLast<T>(this List<T> This, T Value) => This.Add(Value);
}
