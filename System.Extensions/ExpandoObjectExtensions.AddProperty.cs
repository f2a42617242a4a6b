using System.Dynamic;
using System.Text.Json;

namespace System;

/// <summary>
/// Builds request bodies as ExpandoObjects, one property at a time: each call returns the object it
/// was given, so calls chain. A dotted name ("parent.type") goes into nested objects, which are made
/// when missing and shared by the names that start alike ("parent.id" and "parent.type" give one
/// "parent"). Names are written as given.
/// </summary>
public static partial class ExpandoObjectExtensions
{
	/// <summary>
	/// Adds value under claim; an absent value adds nothing, a present null is written as null.
	/// </summary>
	public static ExpandoObject AddProperty<T>(this ExpandoObject This, Optional<T> value, string claim)
	{
		if (value.IsPresent)
		{
			This.SetProperty(claim, value.Value);
		}

		return This;
	}

	/// <summary>
	/// Adds converter(value) under claim; an absent value adds nothing. With ignoreNull a present null
	/// adds nothing either, else it goes through the converter like any value.
	/// </summary>
	public static ExpandoObject AddProperty<T, TOut>(this ExpandoObject This, Optional<T> value, string claim, Func<T, TOut> converter, bool ignoreNull = false)
	{
		if (value.IsPresent && !(ignoreNull && value.Value is null))
		{
			This.SetProperty(claim, converter(value.Value));
		}

		return This;
	}

	/// <summary>
	/// Adds converter(value) under claim; with force an absent value is written too, as
	/// converter(default), so the name is always in the body. With ignoreNull a present null adds
	/// nothing.
	/// </summary>
	public static ExpandoObject AddProperty<T, TOut>(this ExpandoObject This, Optional<T> value, string claim, Func<T, TOut> converter, bool force, bool ignoreNull = false)
	{
		if ((value.IsPresent || force) && !(ignoreNull && value.IsPresent && value.Value is null))
		{
			This.SetProperty(claim, converter(value.Value));
		}

		return This;
	}

	/// <summary>
	/// Adds value under claim only when it is present and When holds (e.g. a non-blank text).
	/// </summary>
	public static ExpandoObject AddProperty<T>(this ExpandoObject This, Optional<T> value, string claim, bool When)
	{
		if (value.IsPresent && When)
		{
			This.SetProperty(claim, value.Value);
		}

		return This;
	}

	/// <summary>
	/// Adds a plain value under claim, always.
	/// </summary>
	public static ExpandoObject AddProperty<T>(this ExpandoObject This, T value, string claim)
	{
		This.SetProperty(claim, value);

		return This;
	}

	private static void SetProperty(this ExpandoObject This, string Name, object? Value)
	{
		IDictionary<string, object?> Target = This;
		var Names = Name.Split('.');

		foreach (var Part in Names[..^1])
		{
			if (!(Target.TryGetValue(Part, out var Child) && Child is ExpandoObject))
			{
				Child = new ExpandoObject();
				Target[Part] = Child;
			}

			Target = (ExpandoObject)Child;
		}

		Target[Names[^1]] = Value;
	}
}
