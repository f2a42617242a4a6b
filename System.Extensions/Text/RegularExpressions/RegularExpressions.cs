namespace System.Text.RegularExpressions;

/// <summary>
/// Shared expressions and helpers to build them.
/// </summary>
public static class RegularExpressions
{
	/// <summary>
	/// Matches every text.
	/// </summary>
	public static Regex Any { get; } = new("");

	/// <summary>
	/// Matches no text.
	/// </summary>
	public static Regex None { get; } = new("(?!)");

	/// <summary>
	/// Matches what the pattern matches, ignoring case.
	/// </summary>
	public static Regex Create(string Pattern) => new(Pattern, RegexOptions.IgnoreCase);

	/// <summary>
	/// The pattern that matches the text itself, e.g. "a.b" gives "a\.b".
	/// </summary>
	public static string Escape(string Text) => Regex.Escape(Text);

	/// <summary>
	/// Matches only a whole text that the pattern matches, ignoring case, e.g. Full("ab") matches "ab"
	/// and "AB" but not "abc".
	/// </summary>
	public static Regex Full(string Pattern) => new(FullPattern(Pattern), RegexOptions.IgnoreCase);

	/// <summary>
	/// The pattern that matches only a whole text that Pattern matches, e.g. FullPattern("ab") gives
	/// "^(?:ab)$".
	/// </summary>
	public static string FullPattern(string Pattern) => $"^(?:{Pattern})$";
}
