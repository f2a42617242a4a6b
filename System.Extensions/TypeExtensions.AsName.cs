namespace System;

public static partial class TypeExtensions
{
	/// <summary>
	/// The type's name as code writes it, without the arity of a generic type, e.g. "List" for
	/// List&lt;int&gt;.
	/// </summary>
	public static string AsName(this Type This) => This.Name.Split('`')[0];
}
