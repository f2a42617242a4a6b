namespace UniversalMigrator.Inject.Folder;

/// <summary>
/// Separators for joining the parts of one path segment.
/// </summary>
public static class MARK
{
	/// <summary>
	/// Joins the parts with nothing between them.
	/// </summary>
	public const string L = "";
}
