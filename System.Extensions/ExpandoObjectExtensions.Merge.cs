using System.Data;
using System.Dynamic;

namespace System;

public static partial class ExpandoObjectExtensions
{
	/// <summary>
	/// Copies the members of Source into This and returns This: the entries of an ExpandoObject or
	/// dictionary, the content of an <see cref="ICustomContent{ExpandoObject}"/>, else the public
	/// properties of the object. A member already in This is replaced, except that two objects under
	/// one name are merged in turn. A null Source adds nothing.
	/// </summary>
	public static ExpandoObject Merge(this ExpandoObject This, object? Source)
	{
		IDictionary<string, object?> Target = This;

		foreach (var (Name, Value) in Members(Source))
		{
			if (Value is ExpandoObject Inner && Target.TryGetValue(Name, out var Existing) && Existing is ExpandoObject Outer)
			{
				Outer.Merge(Inner);
			}
			else
			{
				Target[Name] = Value;
			}
		}

		return This;
	}

	/// <summary>
	/// One new ExpandoObject holding the members of all the objects, merged in order (a later one wins);
	/// null items are skipped.
	/// </summary>
	public static ExpandoObject Merge(this IEnumerable<ExpandoObject?> This)
	{
		var Result = new ExpandoObject();

		foreach (var Item in This.WhereIsNotNull())
		{
			Result.Merge(Item);
		}

		return Result;
	}

	private static IEnumerable<(string Name, object? Value)> Members(object? Source)
	{
		switch (Source)
		{
			case null:
				return [];

			case IEnumerable<KeyValuePair<string, object?>> Entries:
				return Entries.Select(x => (x.Key, x.Value));

			case ICustomContent<ExpandoObject> Content:
				return Members(Content.GetContent());

			default:
				return Properties(Source);
		}
	}

	private static IEnumerable<(string Name, object? Value)> Properties(object Source)
	{
		foreach (var Property in Source.GetType().GetProperties())
		{
			if (Property.CanRead && Property.GetIndexParameters().Length == 0)
			{
				yield return (Property.Name, Property.GetValue(Source));
			}
		}
	}
}
