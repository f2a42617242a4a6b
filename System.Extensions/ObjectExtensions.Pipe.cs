namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Hands the value to the function and returns what it makes of it, so a call can follow the
	/// value at the end of a chain: x.Pipe(f) is f(x).
	/// </summary>
	public static TResult Pipe<T, TResult>(this T This, Func<T, TResult> Function) => Function(This);
}
