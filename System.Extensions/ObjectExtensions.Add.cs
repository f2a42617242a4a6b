namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Hands each group of values to Adder in order, each time with what the previous call
	/// returned, and gives the last result.
	/// </summary>
	public static T Add<T, TValue>(this T This, IEnumerable<IEnumerable<TValue>> Values, Func<T, IEnumerable<TValue>, T> Adder)
	{
		var Output = This;
		foreach (var X in Values)
			Output = Adder(Output, X);
		return Output;
	}
}
