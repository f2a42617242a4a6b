using StringTokenFormatter;

namespace UniversalMigrator.Inject.Folder;

public static class PathTemplates
{
	public static string Unknown { get; } = "[unknown]";

	/// <summary>
	/// Wraps the name in the default StringTokenFormatter token markers, so the templates and the
	/// resolver use the same syntax.
	/// </summary>
	public static string FormatTokenName(string TokenName) => StringTokenFormatterSettings
		.Default
		.Syntax
		.Tokenize(TokenName);
}
