// Stand-in for the hidden text table Localization.StringPool: the original table is not in this
// repository, so every accessor returns string.Empty.
namespace Localization;

/// <summary>
/// Text accessors addressed by number, each a static method rather than a constant, so every use
/// goes through a call. The numbers run 0 to 2 and then 30 to 49, with no accessor for 3 to 29, so
/// a caller can only name one of those that exist.
/// </summary>
internal static class StringPool
{
	internal static string GetString0() => string.Empty;

	internal static string GetString1() => string.Empty;

	internal static string GetString2() => string.Empty;

	/// <summary>
	/// The second run of numbers starts here at 30 and continues without gaps up to GetString49.
	/// </summary>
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
}
