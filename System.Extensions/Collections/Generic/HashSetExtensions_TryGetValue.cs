namespace System.Collections.Generic;

public static class HashSetExtensions_TryGetValue
{
	/// <summary>
	/// The instance that the set holds for a value equal to Value, or null when it holds none; e.g.
	/// a set deduplicating strings hands back the one copy it keeps.
	/// </summary>
	public static T? TryGetValue<T>(this HashSet<T> This, T Value) where T : class
		=> This.TryGetValue(Value, out var Actual) ? Actual : null;
}
