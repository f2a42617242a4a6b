namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// A sequence of this one item, e.g. "a".Yield() gives ["a"].
	/// </summary>
	public static IEnumerable<T> Yield<T>(this T This)
	{
		yield return This;
	}
}
