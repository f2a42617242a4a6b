namespace UniversalMigrator.Storage;

/// <summary>
/// Single characters as texts, for joining and replacing in paths and file names.
/// </summary>
internal static class Char
{
	public const string DOT = ".";

	public const string FORWARDSLASH = "/";

	public const string BACKSLASH = "\\";

	public const string UNDERSCORE = "_";
}
