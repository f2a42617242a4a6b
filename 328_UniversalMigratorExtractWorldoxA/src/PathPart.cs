namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// The parts of a Worldox (Windows) path.
/// </summary>
internal static class PathPart
{
	/// <summary>
	/// The separator between the folders of a path.
	/// </summary>
	public static PathPartSeparator Separator { get; } = new('\\');
}

/// <summary>
/// A path separator, read as a character or as a text.
/// </summary>
internal sealed record PathPartSeparator(char Value)
{
	public char Char() => Value;

	public string String() => Value.ToString();
}
