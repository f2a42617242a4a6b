namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Runs the action on the value (most often to set a few of its properties) and hands the same
	/// value back, so a new object can be set up inside an expression.
	/// </summary>
	public static T With<T>(this T This, Action<T> Action)
	{
		Action(This);
		return This;
	}
}
