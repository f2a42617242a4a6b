using System.Dynamic;

namespace CYNOVIA.Clio.Http.Data;

public static class AddWhenAnyExtensions
{
	/// <summary>
	/// Runs Add on the object when Condition holds, e.g. to add the fields of one contact type only;
	/// returns the object either way.
	/// </summary>
	public static ExpandoObject AddWhenAny(this ExpandoObject This, bool Condition, Func<ExpandoObject, ExpandoObject> Add) =>
		Condition ? Add(This) : This;
}
