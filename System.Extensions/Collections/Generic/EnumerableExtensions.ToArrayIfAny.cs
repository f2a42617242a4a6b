namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// The items as an array, or null when there are none, e.g. to leave a key out of a request
	/// body instead of sending an empty list.
	/// </summary>
	public static T[]? ToArrayIfAny<T>(this IEnumerable<T>? This) => This?.ToArray() is { Length: > 0 } Items ? Items : null;
}
