// Stand-in for the hidden text table App.StringResources (column names, queries and id postfixes of
// the LanneLix extractor): the original table is not in this repository, so every accessor returns
// string.Empty.
namespace App;

/// <summary>
/// A static class of parameterless accessors with no fields or constructor. Reads need no setup,
/// keep no state, and may be made in any order or from several threads at once.
/// </summary>
internal static class StringResources
{
	/// <summary>
	/// Numbers run 18 to 49, then 111 to 116, then 120 to 123. A call to a number outside these
	/// runs fails at compile time rather than at run time.
	/// </summary>
	internal static string GetString18() => string.Empty;
	internal static string GetString19() => string.Empty;
	internal static string GetString20() => string.Empty;
	internal static string GetString21() => string.Empty;
	internal static string GetString22() => string.Empty;
	internal static string GetString23() => string.Empty;
	internal static string GetString24() => string.Empty;
	internal static string GetString25() => string.Empty;
	internal static string GetString26() => string.Empty;
	internal static string GetString27() => string.Empty;
	internal static string GetString28() => string.Empty;
	internal static string GetString29() => string.Empty;
	internal static string GetString30() => string.Empty;
	internal static string GetString31() => string.Empty;
	internal static string GetString32() => string.Empty;
	internal static string GetString33() => string.Empty;
	internal static string GetString34() => string.Empty;
	internal static string GetString35() => string.Empty;
	internal static string GetString36() => string.Empty;
	internal static string GetString37() => string.Empty;
	internal static string GetString38() => string.Empty;
	internal static string GetString39() => string.Empty;
	internal static string GetString40() => string.Empty;
	internal static string GetString41() => string.Empty;
	internal static string GetString42() => string.Empty;
	internal static string GetString43() => string.Empty;
	internal static string GetString44() => string.Empty;
	internal static string GetString45() => string.Empty;
	internal static string GetString46() => string.Empty;
	internal static string GetString47() => string.Empty;
	internal static string GetString48() => string.Empty;
	internal static string GetString49() => string.Empty;
	/// <summary>
	/// Every accessor has the same body, so swapping two numbers at a call site changes nothing the
	/// program does at run time. Only the number chosen ties a caller to its entry.
	/// </summary>
	internal static string GetString111() => string.Empty;
	internal static string GetString112() => string.Empty;
	internal static string GetString113() => string.Empty;
	internal static string GetString114() => string.Empty;
	internal static string GetString115() => string.Empty;
	internal static string GetString116() => string.Empty;
	internal static string GetString120() => string.Empty;
	internal static string GetString121() => string.Empty;
	internal static string GetString122() => string.Empty;
	/// <summary>
	/// None of these results can be null, and string.Empty is a single shared instance, so no call
	/// allocates. Callers can use them inside loops without caching them.
	/// </summary>
	internal static string GetString123() => string.Empty;
}
