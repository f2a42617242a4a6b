namespace System;

public static partial class TypeExtensions
{
	/// <summary>
	/// The name a message or a record's text shows for the type: its C# name without namespace,
	/// e.g. "List&lt;String&gt;".
	/// </summary>
	public static string GetErrorName(this Type This) => This.GetFriendlyName();
}
