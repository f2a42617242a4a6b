// Stand-in for the hidden text table a.ak (column names and query texts of the GoldMine reader): the
// original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Static class with no fields: each accessor is a parameterless method that reads no state and
/// returns the same value on every call. Calls need no setup and can come in any order.
/// </summary>
internal static class ak
{
	/// <summary>
	/// These accessors are methods, not properties, so callers write ak.mi() with parentheses.
	/// Turning one into a property would break every call that uses it.
	/// </summary>
	internal static string mi() => string.Empty;

	internal static string mo() => string.Empty;

	internal static string mq() => string.Empty;

	internal static string mr() => string.Empty;

	internal static string ms() => string.Empty;

	internal static string mt() => string.Empty;

	internal static string mu() => string.Empty;

	internal static string nk() => string.Empty;

	internal static string nl() => string.Empty;

	internal static string nm() => string.Empty;

	internal static string nn() => string.Empty;

	internal static string no() => string.Empty;

	internal static string np() => string.Empty;

	internal static string nq() => string.Empty;

	internal static string nr() => string.Empty;

	internal static string ns() => string.Empty;

	internal static string nt() => string.Empty;

	internal static string nu() => string.Empty;

	internal static string nv() => string.Empty;

	internal static string nw() => string.Empty;

	internal static string nx() => string.Empty;

	internal static string ny() => string.Empty;

	internal static string nz() => string.Empty;

	internal static string oa() => string.Empty;

	internal static string ob() => string.Empty;

	internal static string oc() => string.Empty;

	internal static string od() => string.Empty;

	internal static string oe() => string.Empty;

	internal static string of() => string.Empty;

	internal static string og() => string.Empty;

	internal static string oh() => string.Empty;

	internal static string oi() => string.Empty;

	/// <summary>
	/// The pk to po group follows the oa to oi group; a new accessor keeps this one-line,
	/// expression-bodied form.
	/// </summary>
	internal static string pk() => string.Empty;

	internal static string pl() => string.Empty;

	internal static string pm() => string.Empty;

	internal static string pn() => string.Empty;

	internal static string po() => string.Empty;
}
