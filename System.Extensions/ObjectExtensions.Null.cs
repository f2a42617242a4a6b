namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// A null of the value's own type, whatever the value: a typed starting value for a member
	/// that stays null until it is set.
	/// </summary>
	public static T? Null<T>(this T This) where T : class => null;
}
