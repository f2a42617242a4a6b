namespace System;

public static partial class TypeExtensions
{
	/// <summary>
	/// The type itself followed by each base class up to object, nearest first; interfaces are not
	/// included.
	/// </summary>
	public static IEnumerable<Type> AllBaseTypes(this Type This)
	{
		for (Type? Current = This; Current is not null; Current = Current.BaseType)
		{
			yield return Current;
		}
	}

	/// <summary>
	/// The name as written in C#, without namespace, e.g. "Dictionary&lt;String, List&lt;Int32&gt;&gt;"
	/// or "Outer.Inner".
	/// </summary>
	public static string GetFriendlyName(this Type This) => GetFriendlyName(This, false);

	/// <summary>
	/// Like GetFriendlyName but with namespaces, e.g.
	/// "System.Collections.Generic.List&lt;System.String&gt;".
	/// </summary>
	public static string GetFriendlyNameFull(this Type This) => GetFriendlyName(This, true);

	private static string GetFriendlyName(Type This, bool Full)
	{
		if (This.IsGenericParameter)
		{
			return This.Name;
		}

		if (This.IsArray)
		{
			return $"{GetFriendlyName(This.GetElementType()!, Full)}[{new string(',', This.GetArrayRank() - 1)}]";
		}

		// Nested types share the generic arguments of their declaring types; each level shows only
		// its own.
		var Arguments = This.IsGenericType ? This.GetGenericArguments() : Type.EmptyTypes;
		var Prefix = "";
		var Skip = 0;
		if (This.IsNested && This.DeclaringType is { } Declaring)
		{
			var DeclaringArguments = Declaring.IsGenericTypeDefinition ? Declaring.GetGenericArguments().Length : 0;
			Skip = Math.Min(DeclaringArguments, Arguments.Length);
			var DeclaringType = Skip > 0 ? Declaring.MakeGenericType(Arguments[..Skip]) : Declaring;
			Prefix = GetFriendlyName(DeclaringType, Full) + ".";
		}
		else if (Full && This.Namespace is { Length: > 0 } Namespace)
		{
			Prefix = Namespace + ".";
		}

		var Name = This.Name;
		var Tick = Name.IndexOf('`');
		if (Tick >= 0)
		{
			Name = Name[..Tick];
		}

		var Own = Arguments[Skip..];
		if (Own.Length > 0)
		{
			Name += "<" + string.Join(", ", Own.Select(x => GetFriendlyName(x, Full))) + ">";
		}

		return Prefix + Name;
	}
}
