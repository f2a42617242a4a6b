namespace System.Globalization;

public static class CultureInfoExtensions
{
	/// <summary>
	/// The name of the invariant culture (an empty text, never null), whatever the culture it is
	/// asked of.
	/// </summary>
	public static string Invariant(this CultureInfo This) => CultureInfo.InvariantCulture.Name;
}
