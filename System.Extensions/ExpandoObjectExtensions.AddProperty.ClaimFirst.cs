using System.Dynamic;
using System.Text.Json;

namespace System;

public static partial class ExpandoObjectExtensions
{
	/// <summary>
	/// <see cref="AddProperty{T}(ExpandoObject, Optional{T}, string)"/> with the name given first,
	/// e.g. .AddProperty("companyName", CompanyName).
	/// </summary>
	public static ExpandoObject AddProperty<T>(this ExpandoObject This, string claim, Optional<T> value) => This.AddProperty(value, claim);

	/// <summary>
	/// <see cref="AddProperty{T, TOut}(ExpandoObject, Optional{T}, string, Func{T, TOut}, bool)"/> with
	/// the name given first.
	/// </summary>
	public static ExpandoObject AddProperty<T, TOut>(this ExpandoObject This, string claim, Optional<T> value, Func<T, TOut> converter, bool ignoreNull = false) => This.AddProperty(value, claim, converter, ignoreNull);
}
