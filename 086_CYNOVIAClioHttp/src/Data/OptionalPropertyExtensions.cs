using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace CYNOVIA.Clio.Http.Data;

public static class OptionalPropertyExtensions {
	/// <summary>
	/// Converts a <see cref="ICustomContent{ExpandoObject}">List&lt;CustomContent&gt;</see> to a 
	/// <see cref="List{ExpandoObject}">Optional list&lt;ExpandoObject&gt;</see>
	/// </summary>
	/// <typeparam name="T">The type of ICustomContent object to work with. This implements <see cref="ICustomContent{ExpandoObject}">ICustomContent&lt;ExpandoObject&gt;</see></typeparam>
	/// <param name="Property">The Optional list of T items.</param>
	/// <returns>An Optional list of ExpandoObjects.</returns>
	public static Optional<List<ExpandoObject?>> Convert<T>(this Optional<List<T>> Property) where T : ICustomContent<ExpandoObject> {
		// An absent input stays absent, so callers can pass the result straight to AddProperty
		// without adding the key.
		Optional<List<ExpandoObject?>> ret = new();
		if (Property.IsPresent == true) {
			// A present null list becomes an empty list, and items whose content is null are
			// dropped, so the output can be shorter than the input.
			ret = Optional.Create<List<ExpandoObject?>>((from x in Property.Value ?? new List<T>()
														 let xx = x.GetContent<ExpandoObject>()
														 where xx != null
														 select xx).ToList());
		}
		return ret;
	}

}
