namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// The object as T, or null when it is not a T.
	/// </summary>
	public static T? As<T>(this object? This) where T : class => This as T;

	/// <summary>
	/// Hands the object to Function and gives what it returns, e.g. Query.PipeChain(Filter).
	/// </summary>
	public static TResult PipeChain<T, TResult>(this T This, Func<T, TResult> Function) => Function(This);
}
