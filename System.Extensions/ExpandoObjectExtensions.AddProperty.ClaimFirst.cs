using System.Dynamic;
using System.Text.Json;

namespace System;

public static partial class ExpandoObjectExtensions
{
	// The parameters here are named apart from the value-first forms (Claim, Value …), so that a call
	// naming its arguments (value: …, claim: …) finds the value-first form alone.

	/// <summary>
	/// <see cref="AddProperty{T}(ExpandoObject, Optional{T}, string)"/> with the name given first,
	/// e.g. .AddProperty("companyName", CompanyName).
	/// </summary>
	public static ExpandoObject AddProperty<T>(this ExpandoObject This, string Claim, Optional<T> Value) => This.AddProperty(Value, Claim);

	/// <summary>
	/// <see cref="AddProperty{T, TOut}(ExpandoObject, Optional{T}, string, Func{T, TOut}, bool)"/> with
	/// the name given first.
	/// </summary>
	public static ExpandoObject AddProperty<T, TOut>(this ExpandoObject This, string Claim, Optional<T> Value, Func<T, TOut> Converter, bool IgnoreNull = false) => This.AddProperty(Value, Claim, Converter, IgnoreNull);

	/// <summary>
	/// The name-first form with a converter pair, as a generated record passes it: the value is written
	/// through Converter; ConverterBack, which reads a written value back, is not needed for writing.
	/// </summary>
	public static ExpandoObject AddProperty<T, TOut>(this ExpandoObject This, string Claim, Optional<T> Value, Func<T, TOut> Converter, Func<TOut, T> ConverterBack) => This.AddProperty(Value, Claim, Converter);
}
